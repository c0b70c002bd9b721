using UnityEngine;
using StartApp;

public class banner : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The banner source follows the configured network. Any other network gets no banner.
		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);
		else if(AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
			AdmobControl.ShowBanner();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
