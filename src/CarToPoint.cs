/*
 * Sets up and runs one driving level. Awake reads the level number from PlayerPrefs, adds it to a
 * comma-separated played list, moves the car and finish cube to that level's scene points, applies
 * its lighting and picks a terrain and crash limit. Update watches the back key and a crash
 * counter kept in PlayerPrefs under "tempCrash". GameWin and GameOver each act once: they slow
 * time, show a panel and show an interstitial shortly afterward, while the button handlers reload
 * scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class CarToPoint : MonoBehaviour
{
	public GameObject Car;
	public GameObject Cube;
	public int TotalLevelCount;
	public int ToLevel;
	GameObject LevelStartPoint;
	GameObject LevelFinishPoint;

	[Header("Level Finish Panels")]
	public GameObject PanelComplete;
	public GameObject PanelFailed;
	public GameObject PanelBack;

	public Terrain terrain;
	public Terrain palmTerrain;

	public GoogleAnalyticsV4 googleAnalytics;

	public GameObject stone;
	public Transform upstoneTransform;
	public Transform downstoneTransform;
	
	public GameObject timerText;
	public GameObject levelText;
	float startTime;
	public int TempCrash = 10;
	bool flagGameWin = true;
	bool flagGameOver = true;

	void Awake()
	{

		Time.timeScale = 1;
		// On first run the key and ToLevel are set to level 1; the car and finish keep their scene
		// positions.
		if (!PlayerPrefs.HasKey ("ToLevel")) 
		{
			PlayerPrefs.SetInt ("ToLevel", 1);			
			ToLevel = 1;
		} 
		else 
		{
			ToLevel = PlayerPrefs.GetInt ("ToLevel");
			if (!PlayerPrefs.HasKey ("PlayedLevel")) 
			{
				Debug.Log ("Yeni Oluşturuldu");
				PlayerPrefs.SetString ("PlayedLevel", ToLevel.ToString () + ",");
			} 
			else 
			{
				// Wrapping both sides in commas makes the match exact: with list "1,12," and level
				// 2, ",1,12," holds no ",2," so 2 is appended.
				if (("," + PlayerPrefs.GetString ("PlayedLevel")).IndexOf ("," + ToLevel.ToString () + ",") < 0) {
					Debug.Log ("Ustune eklendi: " + PlayerPrefs.GetString ("PlayedLevel"));
					PlayerPrefs.SetString ("PlayedLevel", PlayerPrefs.GetString ("PlayedLevel") + ToLevel.ToString () + ",");
				}
			}
			
			// The scene must hold LevelPoints/Level_N with StartPoint and FinishPoint children, or
			// the next line fails.
			LevelStartPoint = GameObject.Find ("LevelPoints/Level_" + ToLevel + "/StartPoint");
			Car.transform.position = LevelStartPoint.transform.position;
			Car.transform.rotation = LevelStartPoint.transform.rotation;
			LevelFinishPoint = GameObject.Find ("LevelPoints/Level_" + ToLevel + "/FinishPoint");
			Cube.transform.position = LevelFinishPoint.transform.position;
			Cube.transform.rotation = LevelFinishPoint.transform.rotation;
		}

		// On first run this still reads Level_1, so its lighting applies even though the car stays
		// where it is.
		LevelRenderSetting lvlRs = GameObject.Find("LevelPoints/Level_"+ToLevel).GetComponent<LevelRenderSetting>();
		if(lvlRs!=null){
			RenderSettings.ambientLight = lvlRs.ambientLight;
			RenderSettings.fog = lvlRs.fog;
			RenderSettings.fogColor = lvlRs.fogColor;
			RenderSettings.fogDensity = lvlRs.fogDensity;
			Skybox skybox = GameObject.Find("Main Camera").GetComponent<Skybox>();
			skybox.material.SetColor("_Tint" ,lvlRs.skyboxColor);
			GameObject[] dayLights =GameObject.FindGameObjectsWithTag("DLight");
			foreach(GameObject dLight in dayLights){
				Light l = dLight.GetComponent<Light>();
				l.enabled = lvlRs.carLight;
			}
		}


		// Listed levels use the palm terrain and end after 3 crashes, level 38 after 7; all others
		// keep TempCrash as set on the field or in the inspector.
		switch (PlayerPrefs.GetInt ("ToLevel")) {
		case 1:
		case 2:
		case 5:
		case 6:
		case 9:
		case 10:
		case 13:
		case 14:
		case 17:
		case 18:
		case 24:
		case 31:
		case 32:
		case 33:
		case 34:
		case 35:
		case 36:
		case 37:
		case 38:
		case 39:
		case 40:
			terrain.enabled = false;
			palmTerrain.enabled = true;
			TempCrash = PlayerPrefs.GetInt ("ToLevel") == 38 ? 7 : 3;
			break;
		default :
			terrain.enabled = true;
			palmTerrain.enabled = false;
			break;
		}

	}
	
	
	
	public void  Start () 
	{
		startTime = Time.time;
	}
	
	void  Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape) && flagGameWin && flagGameOver) 
		{
			googleAnalytics.LogEvent("ControlButton","Back","Level:"+ PlayerPrefs.GetInt("ToLevel").ToString() , 0);
			PanelBack.SetActive(true);
		}
		
		// Equality means the round ends only when the counter hits TempCrash exactly; once the
		// level is won, crashes no longer end it.
		if(PlayerPrefs.GetInt("tempCrash",0) == TempCrash && flagGameWin)
		{
			GameOver();
		}
	}
	
	public void GameWin()
	{
		if(!flagGameWin){
			return;
		}

		float t = Time.time - startTime;
		
		string minutes = Mathf.Floor(t / 60).ToString("00");
		string seconds = Mathf.Floor(t % 60).ToString("00");
		
		// At scale 0.05 the 0.09 s wait in _Wait runs on scaled time, so it lasts about 1.8 real
		// seconds.
		Time.timeScale=0.05f;
		
		levelText.GetComponent<Text>().text = PlayerPrefs.GetInt("ToLevel").ToString() + " " + levelText.GetComponent<Text>().text ;
		
		timerText.GetComponent<Text>().text = minutes + ":" + seconds;
		
		googleAnalytics.LogEvent("Timing","Level:"+PlayerPrefs.GetInt("ToLevel"),t.ToString() ,0);
		
		PanelComplete.SetActive (true);
		StartCoroutine (_Wait (0.09f));
		flagGameWin = false;
	}
    public void GameOver()
    {
		if(!flagGameOver){
			return;
		}

        Time.timeScale = 0.05f;
        PanelFailed.SetActive(true);
		StartCoroutine (_Wait (0.09f));
		flagGameOver = false;
    }
	
	public void Next() 
	{
		googleAnalytics.LogEvent("ControlButton","Next","Level:"+ PlayerPrefs.GetInt("ToLevel").ToString() , 0);
		Application.LoadLevel(1);
		
	}
	public void Retry() 
	{
		googleAnalytics.LogEvent("ControlButton","Retry","Level:"+ PlayerPrefs.GetInt("ToLevel").ToString() , 0);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Yes(){

		Application.LoadLevel(1);

	}

	/// <summary>
	/// Waits v seconds of scaled time, then shows an interstitial through the default network; for
	/// StartApp it also loads the next one.
	/// </summary>
	IEnumerator _Wait (float v){


		yield return new WaitForSeconds(v);
		
		if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Startapp)
		{
			StartApp.StartAppWrapper.showAd();
						StartApp.StartAppWrapper.loadAd();
		}
		else if(AdNetworkControl.DefaultAdNetwork==AdNetworkControl.AdNetwork.Admob)
		{
			AdmobControl.ShowInsterstitial();
		}
	}
}
