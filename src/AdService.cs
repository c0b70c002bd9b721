/*
 * On start, shows a bottom banner through the default ad network, StartApp or Admob; any other
 * setting shows none.
 */
using UnityEngine;

public class AdService : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
		{
			StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		}
		else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
		{
			AdmobControl.ShowBanner();
		}
		
		// Runs whatever the default network is.
		StartApp.StartAppWrapper.loadAd();
	
	}
}
