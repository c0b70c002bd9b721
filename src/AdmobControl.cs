using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent singleton for AdMob ads. It does nothing unless Admob is the default network, so any
/// scene may hold a copy.
/// </summary>
public class AdmobControl : MonoBehaviour  {

	public string bannerID;		//Represent the banner id in android or iOS.
	public string interstitialID; //Represent the interstitial id in android or iOS.


	//Check if add at the scene.
	private GoogleMobileAds.Api.BannerView bannerAd; //Represent the banner Ad object.
	private GoogleMobileAds.Api.InterstitialAd interstitialAd; //Represent the Interstitial Ad object.
	public bool testMode = true; //Test mode status. If true the add will displayed with test id if not load admob key.
	public string testDeviceID = "YOUR_TEST_DEVICE_ID";	//Test device id. You should get it in Android Logcat

	private void Awake()
	{
		//Set this object DontDestroyOnLoad and make sure the get data form admob.
		if(AdNetworkControl.DefaultAdNetwork != AdNetworkControl.AdNetwork.Admob)
			return;

		// The first copy to wake is kept across scene loads. Later copies remove their whole
		// GameObject, so only one banner and one interstitial exist.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		} 
		else if (this != instance)
		{
			Destroy(this.gameObject);
			return;
		}
	}
	/// <summary>
	/// Static calls return early while this is null, including when another network is configured.
	/// </summary>
	private static AdmobControl instance = null; //admobcontrol script instance.

	private void Start()
	{
		//Load the admobs id for banner and interstitial add.
		if(AdNetworkControl.DefaultAdNetwork != AdNetworkControl.AdNetwork.Admob)
			return;
		// Only the kept copy requests ads.
		if (this != instance)
			return;
		Debug.Log("Load Admobs"+bannerID);
		GetBannerAd();
		GetInterstitialAd();


	}

	private void GetBannerAd()
	{
		//Initilize banner ad.
		bannerID = "ca-app-pub-0000000000000000/BANNER_AD_UNIT_ID";
		bannerAd = new GoogleMobileAds.Api.BannerView(bannerID, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
		GoogleMobileAds.Api.AdRequest request;
		if(testMode)
			request = new GoogleMobileAds.Api.AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(testDeviceID).Build();
		else
			request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		
		bannerAd.LoadAd(request);
		// The banner loads hidden and appears only when ShowBanner is called.
		bannerAd.Hide();
		
	}

	private void GetInterstitialAd()
	{
		//Initilize interstitial ad.
		interstitialID = "ca-app-pub-0000000000000000/INTERSTITIAL_AD_UNIT_ID";
		bannerID = "ca-app-pub-0000000000000000/SECOND_BANNER_AD_UNIT_ID";
		Debug.Log("Social Load Admobs"+interstitialID);
		// Destroy the previous interstitial before replacing it, so only one is held at a time.
		if (interstitialAd!=null)
		{
			interstitialAd.Destroy();
		}
		interstitialAd = new GoogleMobileAds.Api.InterstitialAd(interstitialID);
		interstitialAd.OnAdClosed += InterstitialDelegate;
		GoogleMobileAds.Api.AdRequest request;
		if(testMode)
			request = new GoogleMobileAds.Api.AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(testDeviceID).Build();
		else
			request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitialAd.LoadAd(request);
	}
 	
	/// <summary>
	/// Attached to each interstitial's close event. It requests a fresh interstitial.
	/// </summary>
	public void InterstitialDelegate(object sender, System.EventArgs args)
	{
		//Interstitial ad call back, and make sure you load a new interstitial ad.
		GetInterstitialAd();
	}
	
	public static void ShowBanner()
	{
		//Public static function use for showing banner ad.
		if (instance==null)
			return;

		if(instance.bannerAd == null)
			instance.GetBannerAd();
		
		instance.bannerAd.Show();

	}

	public static void HideBanner()
	{
		//Public static function use for hiding banner ad.
		if (instance==null)
			return;

		if(instance.bannerAd == null)
			return;

		instance.bannerAd.Hide();
	}

	public static void ShowInsterstitial()
	{
		//Public static function use for showing interstitial ad.
		if (instance==null)
			return;

		if(instance.interstitialAd == null)
			instance.GetInterstitialAd();
		
		if(instance.insterstitialRoutine != null)
			instance.StopCoroutine(instance.insterstitialRoutine);
		instance.insterstitialRoutine = instance.InsterstitialCoroutine();
		instance.StartCoroutine(instance.insterstitialRoutine);
	}
	
	IEnumerator insterstitialRoutine; //The running InsterstitialCoroutine, stopped by the next call.

	IEnumerator InsterstitialCoroutine ()
	{
		// Polls once per frame until the ad has loaded. If loading never succeeds, it keeps
		// waiting.
		while (!interstitialAd.IsLoaded())  {
			yield return null;
		}
		// The next interstitial is requested when this one is closed (InterstitialDelegate).
		interstitialAd.Show();
	}
}
