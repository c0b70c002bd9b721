using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Drives the more-games and vote buttons with their badge, the screenshot sharing, and the delayed
/// interstitial.
/// </summary>
public class ExtendedButtonControls : MonoBehaviour  {

	//Represent the values use int the Unity3D inspector.
	[Header ("Extended Buttons Options")]
	public ExtendedButtonType ButtonsType;
	public ExtendedButtonsMode ButtonsMode;

	[Header ("Extended Buttons Values")]
	public GameObject PnlLoading;
	public GameObject PnlSplash;
	public GameObject BtnMoreGames;
	public GameObject BtnVoteGame;
	public GameObject BtnNotificationCount;
	public AudioClip NotificationSound;
	public GoogleAnalyticsV4 googleAnalytics;

	string PublisherName = "YOUR_COMPANY";
	string BundleId = "com.yourcompany.hillclimbracing";

	//Represent the values using to update the notification.
	public const float NcUpdateTime = 30f;
	/// <summary>
	/// Counts down in unscaled seconds and is reset to NcUpdateTime (30) each time it fires.
	/// </summary>
	float updateNCTime = NcUpdateTime;

	//Represent the values using for periodic show type
	bool periodStatus;
	public const float PeriodTime = 65f;
	public const float PeriodLifeTime = 15f;
	/// <summary>
	/// Periodic cycle: hidden for 65 s, shown for 15 s, and repeat. Example: the buttons appear at
	/// 65 s, vanish at 80 s and reappear at 145 s.
	/// </summary>
	float periodTime = PeriodTime;
	float periodLifeTime = PeriodLifeTime;
	public enum ExtendedButtonType {Show, PeriodicShow, DontShow};
	public enum ExtendedButtonsMode {OnlyMoreButton, OnlyVoteButton, AllButtons };

	private bool timeScaleFlag;

	/// <summary>
	/// StartApp ads preload only for the modes that can show buttons. PeriodicShow starts with the
	/// buttons hidden.
	/// </summary>
	public void Awake()
	{
		//Load Ad Depend on type status.
		switch (ButtonsType)
		{
			case ExtendedButtonType.Show:
				if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
					StartApp.StartAppWrapper.loadAd();
				SetButtons(true);
				break;
			case ExtendedButtonType.PeriodicShow:
				if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
					StartApp.StartAppWrapper.loadAd();
				SetButtons(false);
				break;
			case ExtendedButtonType.DontShow:
				SetButtons(false);
				break;
		}
	}


	private void Update()
	{

		//Implementation work for notification count and Ad status.
		//If Ad status is not zero it will not play the notification 
		//sound and not update the count value.
		switch (ButtonsType)
		{
		case ExtendedButtonType.Show:

			// Unscaled time keeps these timers running while Time.timeScale is 0.
			updateNCTime -= Time.unscaledDeltaTime;
			if(updateNCTime < 0)
			{
				SetButtons(true);
				// Camera.main needs a camera tagged MainCamera, or this throws.
				AudioSource.PlayClipAtPoint(NotificationSound,Camera.main.transform.position);
				
				// The integer Random.Range excludes its upper bound, so the badge shows 1 to 3.
				BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1,4).ToString();
				updateNCTime = NcUpdateTime;
			}
			break;
		case ExtendedButtonType.PeriodicShow:
	
			// periodStatus is true while the buttons are visible.
			if(periodStatus)
			{

				periodLifeTime -= Time.unscaledDeltaTime;
				if(periodLifeTime <0)
				{
					SetButtons(false);
					periodStatus = false;
					periodLifeTime = PeriodLifeTime;
				}
			}
			else
			{
				periodTime -= Time.unscaledDeltaTime;
				if(periodTime < 0)
				{
					SetButtons(true);
					AudioSource.PlayClipAtPoint(NotificationSound,Camera.main.transform.position);
					periodStatus = true;
					periodTime = PeriodTime;
				}
			}
			break;
		case ExtendedButtonType.DontShow:
			break;
		}
	}

	void SetButtons(bool val)
	{
		//Set the buttons behaivor status.
		BtnMoreGames.SetActive(false);
		BtnVoteGame.SetActive(false);
		BtnNotificationCount.SetActive(false);

		switch(ButtonsMode)
		{
			case ExtendedButtonsMode.OnlyVoteButton:
				BtnVoteGame.SetActive(val);
				break;
			case ExtendedButtonsMode.OnlyMoreButton:
				BtnMoreGames.SetActive(val);
				BtnNotificationCount.SetActive(val);
				if(val) BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1,4).ToString();
				break;
			case ExtendedButtonsMode.AllButtons:
				BtnMoreGames.SetActive(val);
				BtnVoteGame.SetActive(val);
				BtnNotificationCount.SetActive(val);
				if(val) BtnNotificationCount.GetComponentInChildren<Text>().text = Random.Range(1,4).ToString();
				break;
		}
	}

	public void btnMoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=" + PublisherName);
		googleAnalytics.LogEvent ("ExtendedButton", "MoreGames", "Level:" + PlayerPrefs.GetInt ("ToLevel").ToString(), 0);
	} 

	string getGameURL()
	{
		//Return the game link in the store.
		return "https://play.google.com/store/apps/details?id=com.bradavik.hillcar";
	}
 
	public void btnVoteGame()
	{
		Application.OpenURL(getGameURL());
		// PlayerPrefs.GetInt returns 0 when "ToLevel" was never saved, giving "Level:0".
		googleAnalytics.LogEvent ("ExtendedButton", "Vote", "Level:" + PlayerPrefs.GetInt ("ToLevel").ToString(), 0);

		if(PnlLoading.activeInHierarchy)
		{
			PnlLoading.SetActive(false);
		}
	}

	
	//Share: Facebook, Twitter

	public void btnShareTwitter()
	{
		//Using to post screenshot to Twitter.
		StartCoroutine(PostTWScreenshot());
	}
	
	public void btnShareFacebook()
	{
		//Using to post screenshot to Facebook.
		StartCoroutine(PostFBScreenshot());
	}
	
	public void btnNativeShare()
	{
		//Using to post screenshot to Default phone Native share dialog.
		StartCoroutine(ShareScreenshot());
	} 

	/// <summary>
	/// Waiting for the end of the frame lets ReadPixels capture the fully rendered screen. The
	/// texture is destroyed after sharing and logging, so each share frees its own copy.
	/// </summary>
	private IEnumerator PostTWScreenshot()
	{
		//Share Twitter. Using SPShareUtility.cs script class.
		yield return new WaitForEndOfFrame();
		
		// Create a texture the size of the screen, RGB24 format 
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false); 
		 
		// Read screen contents into the texture 
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 ); 
		tex.Apply(); 

		SPShareUtility.TwitterShare(getGameURL(), tex);
	
		googleAnalytics.LogEvent ("ExtendedButton", "Twitter", "Level:" + PlayerPrefs.GetInt ("ToLevel").ToString(), 0);
		// Destroy the texture 
		Destroy(tex);
	}
	
	IEnumerator PostFBScreenshot()
	{
		//Share Facebook. Using SPShareUtility.cs script class.
		yield return new WaitForEndOfFrame();
		
		// Create a texture the size of the screen, RGB24 format 
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false); 
		
		// Read screen contents into the texture 
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 ); 
		tex.Apply(); 
		
		SPShareUtility.FacebookShare(getGameURL(), tex);

		googleAnalytics.LogEvent ("ExtendedButton", "Facebook", "Level:" + PlayerPrefs.GetInt ("ToLevel").ToString(), 0);


		// Destroy the texture 
		Destroy(tex);
	}
	
	private IEnumerator ShareScreenshot()
	{
		//Share from phone use platform SDK. Using SPShareUtility.cs script class.
		yield return new WaitForEndOfFrame();
		
		// Create a texture the size of the screen, RGB24 format 
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false); 
		
		// Read screen contents into the texture 
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 ); 
		tex.Apply(); 
		
		SPShareUtility.ShareMedia("منحدرات الخطر", getGameURL(), tex);
	
		googleAnalytics.LogEvent ("ExtendedButton", "Share", "Level:" + PlayerPrefs.GetInt ("ToLevel").ToString(), 0);
		
		// Destroy the texture 
		Destroy(tex);
	}

	//Wait the given delay, then show an interstitial ad.
	public static IEnumerator ShowAd(float s)
	{
		// WaitForSeconds uses scaled time, so with timeScale 0 the ad never appears. The caller
		// must run this through StartCoroutine on some MonoBehaviour.
		yield return new WaitForSeconds(s);
		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp) {
			StartApp.StartAppWrapper.showAd ();
			// Load the next StartApp ad right after showing one.
			StartApp.StartAppWrapper.loadAd();
		} else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob) {
			AdmobControl.ShowInsterstitial ();
		}
	}
}
