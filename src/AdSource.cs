/*
 * On start, shows a bottom banner through the default ad network, StartApp or Admob, without
 * preloading an ad; other settings show nothing.
 */
using UnityEngine;

public class AdSource : MonoBehaviour {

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
	}
}
