using UnityEngine;

public class Adzone : MonoBehaviour 
{
	public bool StartPoint;
	/// <summary>
	/// Both clear on the first trigger entry, so each zone counts at most once per scene
	/// load.
	/// </summary>
	bool firstStartEntry = true;
	bool firstFinishEntry = true;
	
	void Start() {
	
		if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
		{
            		StartApp.StartAppWrapper.loadAd();
		}
	}
	//This function for showing interstitial ad
	void ReklamiGoster()
	{	
		if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
		{
             		StartApp.StartAppWrapper.showAd();
					// Loads the next interstitial straight after showing, so one is ready for the
					// next call.
					StartApp.StartAppWrapper.loadAd();
		}
		else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
		{
			AdmobControl.ShowInsterstitial();
		}
		
	}
	// if player touch adzone, they adzone set false
	void OnTriggerEnter(Collider other)
	{
		if(firstStartEntry)
		{
			if(StartPoint == true)
			{
				if(!PlayerPrefs.HasKey("StartAdCount"))
				{
					PlayerPrefs.SetInt("StartAdCount", 0);
				}
				// The count persists across runs and starts at 0, so ads show on start counts 1,
				// 4, 7, and so on.
				if((PlayerPrefs.GetInt("StartAdCount") % 3) == 1)
				{
					ReklamiGoster();
				}
				PlayerPrefs.SetInt("StartAdCount", PlayerPrefs.GetInt("StartAdCount") + 1);
			}
			firstStartEntry = false;
		}
		
		if(firstFinishEntry)
		{
			if(StartPoint == false) 
			{
				if(!PlayerPrefs.HasKey("StartAdCount_2"))
				{
					PlayerPrefs.SetInt("StartAdCount_2", 0);
				}
				// Finish zones show on counts 0, 2, 4, and so on: the first entry and every second
				// one after it.
				if((PlayerPrefs.GetInt("StartAdCount_2") % 2) == 0)
				{
					ReklamiGoster();
				}
				PlayerPrefs.SetInt("StartAdCount_2", PlayerPrefs.GetInt("StartAdCount_2") + 1);
			}
			firstFinishEntry = false;
		}
	}
}
