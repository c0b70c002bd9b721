using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Application.Quit();
		PlayerPrefs.DeleteAll();
		AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Startapp;
		Console.SetOut(log);
	}

	/// <summary>Loads the example's game scene; its scripts wake on the first frame.</summary>
	static void Open(float seconds = Program.Step)
	{
		Program.Start();
		Program.Run(seconds);
	}

	/// <summary>Adds LevelPoints/Level_N with its start and finish points, for a level the example's scene lacks.</summary>
	static void AddLevel(int number)
	{
		var level = new GameObject("Level_" + number);
		level.transform.parent = Find("LevelPoints").transform;
		new GameObject("StartPoint").transform.parent = level.transform;
		new GameObject("FinishPoint").transform.parent = level.transform;
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	static void Click(float x, float y) { Engine.Click(x, y); Engine.Frame(Program.Step); }
	int Count(string line) => log.ToString().Split('\n').Count(l => l.TrimEnd() == line);
	bool Logged(string text) => log.ToString().Contains(text);
	void ClearLog() => log.GetStringBuilder().Clear();

	// Ayna
	[Fact]
	public void CameraButton_CyclesViewsAndLogsTheNewOne()
	{
		Open();
		var views = new CamSmoothFollow[] { Get<CamSmoothFollow>("Main Camera"), Get<CamSmoothFollow_2>("Main Camera"), Get<CamSmoothFollow_3>("Main Camera") };
		foreach (var next in new[] { 2, 3, 1 })
		{
			Click(1700, 500);
			Assert.Equal(new[] { next == 1, next == 2, next == 3 }, views.Select(v => v.enabled));
			Assert.True(Logged("Analytics event: ControlButton, Camera, Level:1, " + next));
		}
	}

	[Fact]
	public void CameraButton_DoesNothingWithNoViewEnabled()
	{
		Open();
		Get<CamSmoothFollow>("Main Camera").enabled = false;
		Click(1700, 500);
		Assert.False(Get<CamSmoothFollow_2>("Main Camera").enabled || Get<CamSmoothFollow_3>("Main Camera").enabled);
		Assert.False(Logged("Camera"));
	}

	// CamSmoothFollow
	[Fact]
	public void CameraView_FollowsTheCar()
	{
		Open();
		Find("Car").transform.position = new Vector3(0, 0, 100);
		Program.Run(5);
		var camera = Find("Main Camera").transform.position;
		Assert.Equal(3, camera.y, 1);
		Assert.Equal(92, camera.z, 1);
	}

	// Back
	[Fact]
	public void BackButton_OpensTheBackPanel()
	{
		Open();
		Click(1700, 130);
		Assert.True(Get<Back>("Back").PanelBack.activeInHierarchy);
		Assert.True(Logged("Analytics event: ControlButton, Back, Level:1, 0"));
	}

	// RestartButton
	[Fact]
	public void RestartButton_LoadsTheLevelAgain()
	{
		Open();
		var game = Get<CarToPoint>("Game");
		Click(150, 130);
		Assert.True(Logged("Analytics event: ControlButton, Restart, Level:1, 0\nLoad level 2"));
		Assert.True(game == null);
		Assert.NotNull(Get<CarToPoint>("Game"));
	}

	// Ses
	[Fact]
	public void SoundButton_PausesAndResumesAllAudio()
	{
		Open();
		Click(150, 330);
		Assert.True(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("GameSound"));
		Assert.True(Logged("Analytics event: ControlButton, Sound, Level:1, 0"));
		Click(150, 330);
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("GameSound"));
		Assert.True(Logged("Analytics event: ControlButton, Sound, Level:1, 1"));
	}

	// flashLightWink
	[Fact]
	public void FlashingLight_FlashesWhenTheDelayRunsOut()
	{
		Open();
		var light = Get<Light>("FlashLight");
		Assert.False(light.enabled);
		Program.Run(2.9f);
		Assert.False(light.enabled);
		Program.Run(0.2f);
		Assert.True(light.enabled);
		Program.Run(0.3f);
		Assert.False(light.enabled);
	}

	// BgMusic
	[Fact]
	public void BackgroundMusic_PlaysOnceAtStart()
	{
		Open(1);
		Assert.Equal(1, Count("Sound plays once: music"));
	}

	// AdService, AdSource, banner
	[Fact]
	public void Banners_ShowStartAppBannersAndPreloadAnInterstitial()
	{
		Open();
		Assert.Equal(2, Count("StartApp banner: AUTOMATIC at BOTTOM"));
		Assert.Equal(1, Count("StartApp banner: AUTOMATIC at TOP"));
		Assert.True(Logged("StartApp banner: AUTOMATIC at BOTTOM\nStartApp interstitial loading"));
		Assert.False(Logged("AdMob"));
	}

	// AdmobControl
	[Fact]
	public void Admob_LoadsHiddenShowsBannersAndInterstitials()
	{
		AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Admob;
		Open();
		Assert.True(Logged("AdMob banner loading: ca-app-pub-0000000000000000/BANNER_AD_UNIT_ID\nAdMob banner hidden\n"));
		Assert.Equal(3, Count("AdMob banner shown"));
		Assert.False(Logged("StartApp banner"));
		ClearLog();
		AdmobControl.ShowInsterstitial();
		Engine.Frame(Program.Step);
		Assert.True(Logged("AdMob interstitial shown"));
		// The ad on screen stays until the user closes it; only then is the next one loaded.
		Assert.False(Logged("Social Load Admobs"));
		GoogleMobileAds.Api.InterstitialAd.CloseShown();
		Assert.True(Logged("Social Load Admobs"));
		AdmobControl.HideBanner();
		Assert.True(Logged("AdMob banner hidden"));
	}

	[Fact]
	public void Admob_KeepsOneInstanceAndDestroysCopies()
	{
		AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Admob;
		Open();
		Application.LoadLevel(2);
		var copy = new GameObject("AdmobControl").AddComponent<AdmobControl>();
		Engine.Frame(Program.Step);
		Assert.True(copy == null);
		Assert.Equal(1, Count("Load Admobs"));
		Assert.Equal(6, Count("AdMob banner shown"));
	}

	[Fact]
	public void Admob_DoesNothingWhileStartappIsSelected()
	{
		Open();
		AdmobControl.ShowBanner();
		AdmobControl.ShowInsterstitial();
		Program.Run(1);
		Assert.DoesNotContain("admob", log.ToString().ToLower());
	}

	// CarToPoint
	[Fact]
	public void LevelSetup_PlacesTheCarAndAppliesTheLevelsLook()
	{
		PlayerPrefs.SetInt("ToLevel", 3);
		RenderSettings.fog = false;
		Open();
		var level = Get<LevelRenderSetting>("LevelPoints/Level_3");
		Assert.Equal(Find("LevelPoints/Level_3/StartPoint").transform.position, Find("Car").transform.position);
		Assert.Equal(Find("LevelPoints/Level_3/FinishPoint").transform.position, Find("Cube").transform.position);
		Assert.Equal(level.ambientLight, RenderSettings.ambientLight);
		Assert.True(RenderSettings.fog);
		Assert.Equal(level.fogColor, RenderSettings.fogColor);
		Assert.Equal(level.fogDensity, RenderSettings.fogDensity);
		Assert.Equal(level.skyboxColor, Get<Skybox>("Main Camera").material.GetColor("_Tint"));
		Assert.False(Get<Light>("Directional Light").enabled);
		Assert.Equal("3,", PlayerPrefs.GetString("PlayedLevel"));
	}

	[Fact]
	public void LevelSetup_FirstLaunchStartsLevelOneWhateverTheScenesValue()
	{
		Program.Start();
		Get<CarToPoint>("Game").ToLevel = 0;
		Engine.Frame(Program.Step);
		Assert.Equal(Get<LevelRenderSetting>("LevelPoints/Level_1").ambientLight, RenderSettings.ambientLight);
		Assert.Equal(3, Get<CarToPoint>("Game").TempCrash);
	}

	[Fact]
	public void LevelSetup_PlayedLevelAddsEachLevelOnceByWholeEntry()
	{
		PlayerPrefs.SetInt("ToLevel", 2);
		PlayerPrefs.SetString("PlayedLevel", "12,");
		Open();
		Assert.Equal("12,2,", PlayerPrefs.GetString("PlayedLevel"));
		PlayerPrefs.SetInt("ToLevel", 12);
		Application.LoadLevel(2);
		AddLevel(12);
		Engine.Frame(Program.Step);
		Assert.Equal("12,2,", PlayerPrefs.GetString("PlayedLevel"));
	}

	[Theory]
	[InlineData(2, true, 3)]
	[InlineData(38, true, 7)]
	[InlineData(3, false, 10)]
	public void LevelSetup_PicksTerrainAndCrashLimitByLevel(int number, bool palm, int crashLimit)
	{
		PlayerPrefs.SetInt("ToLevel", number);
		Program.Start();
		if (Find("LevelPoints/Level_" + number) == null) AddLevel(number);
		Engine.Frame(Program.Step);
		Assert.Equal(palm, Get<Terrain>("PalmTerrain").enabled);
		Assert.Equal(!palm, Get<Terrain>("Terrain").enabled);
		Assert.Equal(crashLimit, Get<CarToPoint>("Game").TempCrash);
	}

	[Fact]
	public void BackKey_OpensTheBackPanel()
	{
		Open();
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame(Program.Step);
		Assert.True(Get<CarToPoint>("Game").PanelBack.activeInHierarchy);
		Assert.True(Logged("Analytics event: ControlButton, Back, Level:1, 0"));
	}

	[Fact]
	public void BackKey_IgnoredOnceAFinishPanelIsUp()
	{
		Open();
		Find("Game").SendMessage("GameWin");
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame(Program.Step);
		Assert.False(Get<CarToPoint>("Game").PanelBack.activeInHierarchy);
		Assert.False(Logged("Back"));
	}

	[Fact]
	public void LevelFailed_OnTheCrashLimit()
	{
		Open();
		ClearLog();
		PlayerPrefs.SetInt("tempCrash", 3);
		Program.Run(1.7f);
		Assert.True(Get<CarToPoint>("Game").PanelFailed.activeInHierarchy);
		Assert.Equal(0.05f, Time.timeScale);
		Assert.False(Logged("StartApp interstitial shown"));
		Program.Run(0.2f);
		Assert.True(Logged("StartApp interstitial shown"));
	}

	[Fact]
	public void LevelComplete_ShowsTimeLevelAndAnInterstitial()
	{
		PlayerPrefs.SetInt("ToLevel", 2);
		Open(75.4f);
		Find("Game").SendMessage("GameWin");
		Assert.Equal("01:15", Find("PanelComplete/TimerText").GetComponent<Text>().text);
		Assert.Equal("2 Level Completed", Find("PanelComplete/LevelText").GetComponent<Text>().text);
		Assert.True(Logged("Analytics event: Timing, Level:2, 75.3"));
		Assert.True(Find("PanelComplete").activeInHierarchy);
		Assert.Equal(0.05f, Time.timeScale);
		Program.Run(2);
		Assert.True(Logged("StartApp interstitial shown"));
	}

	[Fact]
	public void GameWinAndGameOver_ActOnce()
	{
		Open();
		ClearLog();
		Find("Game").SendMessage("GameWin");
		Find("Game").SendMessage("GameWin");
		Program.Run(5);
		Assert.Equal("1 Level Completed", Find("PanelComplete/LevelText").GetComponent<Text>().text);
		Assert.Single(log.ToString().Split('\n'), l => l.Contains("Timing"));
		Assert.Equal(1, Count("StartApp interstitial shown"));
		Find("Game").SendMessage("GameOver");
		Find("Game").SendMessage("GameOver");
		Program.Run(5);
		Assert.Equal(2, Count("StartApp interstitial shown"));
	}

	[Fact]
	public void PanelButtons_LoadTheRightLevel()
	{
		Open();
		Find("Game").SendMessage("Retry");
		Assert.True(Logged("Analytics event: ControlButton, Retry, Level:1, 0\nLoad level 2"));
		Assert.NotNull(Find("Game"));
		Find("Game").SendMessage("Yes");
		Assert.True(Logged("Load level 1"));
		Assert.Null(Find("Game"));
		Program.Start();
		Find("Game").SendMessage("Next");
		Assert.True(Logged("Analytics event: ControlButton, Next, Level:1, 0\nLoad level 1"));
	}

	// ExtendedButtonControls
	[Theory]
	[InlineData(ExtendedButtonControls.ExtendedButtonsMode.OnlyMoreButton, true, false)]
	[InlineData(ExtendedButtonControls.ExtendedButtonsMode.OnlyVoteButton, false, true)]
	[InlineData(ExtendedButtonControls.ExtendedButtonsMode.AllButtons, true, true)]
	public void ExtendedButtons_ShowShowsTheModesButtonsAndNotifies(ExtendedButtonControls.ExtendedButtonsMode mode, bool more, bool vote)
	{
		Program.Start();
		Get<ExtendedButtonControls>("ExtendedButtons").ButtonsMode = mode;
		Engine.Frame(Program.Step);
		var badge = Find("BtnNotificationCount/Count");
		Assert.Equal(more, Find("BtnMoreGames") != null);
		Assert.Equal(vote, Find("BtnVoteGame") != null);
		Assert.Equal(more, badge != null);
		if (more) Assert.InRange(int.Parse(badge.GetComponent<Text>().text), 1, 3);
		Program.Run(29.9f);
		Assert.Equal(0, Count("Sound plays at a point: notification"));
		Program.Run(30.5f);
		Assert.Equal(2, Count("Sound plays at a point: notification"));
	}

	[Fact]
	public void ExtendedButtons_PeriodicShowHidesThenShowsForAWhile()
	{
		Program.Start();
		Get<ExtendedButtonControls>("ExtendedButtons").ButtonsType = ExtendedButtonControls.ExtendedButtonType.PeriodicShow;
		Program.Run(64.9f);
		Assert.Null(Find("BtnVoteGame"));
		Program.Run(0.2f);
		Assert.NotNull(Find("BtnVoteGame"));
		Assert.Equal(1, Count("Sound plays at a point: notification"));
		Program.Run(14.8f);
		Assert.NotNull(Find("BtnVoteGame"));
		Program.Run(0.2f);
		Assert.Null(Find("BtnVoteGame"));
	}

	[Fact]
	public void ExtendedButtons_DontShowNeverShows()
	{
		Program.Start();
		Get<ExtendedButtonControls>("ExtendedButtons").ButtonsType = ExtendedButtonControls.ExtendedButtonType.DontShow;
		Program.Run(100);
		Assert.Null(Find("BtnMoreGames"));
		Assert.Null(Find("BtnVoteGame"));
		Assert.False(Logged("notification"));
	}

	[Fact]
	public void VoteButton_OpensTheGamesPageAndClosesLoading()
	{
		Open();
		var loading = Get<ExtendedButtonControls>("ExtendedButtons").PnlLoading;
		loading.SetActive(true);
		Find("ExtendedButtons").SendMessage("btnVoteGame");
		Assert.True(Logged("Open URL: https://play.google.com/store/apps/details?id="));
		Assert.True(Logged("Analytics event: ExtendedButton, Vote, Level:1, 0"));
		Assert.False(loading.activeInHierarchy);
	}

	[Fact]
	public void MoreGamesButton_OpensThePublishersPage()
	{
		Open();
		Find("ExtendedButtons").SendMessage("btnMoreGames");
		Assert.True(Logged("Open URL: https://play.google.com/store/apps/developer?id=YOUR_COMPANY"));
		Assert.True(Logged("Analytics event: ExtendedButton, MoreGames, Level:1, 0"));
	}

	[Theory]
	[InlineData("btnShareTwitter", "Twitter", "Twitter")]
	[InlineData("btnShareFacebook", "Facebook", "Facebook")]
	[InlineData("btnNativeShare", "native share", "Share")]
	public void ShareButtons_ShareAScreenshot(string button, string to, string eventAction)
	{
		Open();
		Find("ExtendedButtons").SendMessage(button);
		Engine.Frame(Program.Step);
		Assert.Matches("Share to " + to + ".*: https://play.google.com/store/apps/details\\?id=.* with a 1920x1080 screenshot", log.ToString());
		Assert.True(Logged("Analytics event: ExtendedButton, " + eventAction + ", Level:1, 0"));
	}

	[Fact]
	public void DelayedInterstitial_ShowsAfterTheWait()
	{
		Open();
		ClearLog();
		Get<ExtendedButtonControls>("ExtendedButtons").StartCoroutine(ExtendedButtonControls.ShowAd(2));
		Program.Run(1.9f);
		Assert.False(Logged("StartApp interstitial shown"));
		Program.Run(0.2f);
		Assert.True(Logged("StartApp interstitial shown\nStartApp interstitial loading"));
	}

	// Adzone
	[Fact]
	public void AdZones_ShowOnTheirScheduleOnceAScene()
	{
		Open();
		string shownStart = "", shownFinish = "";
		for (int entry = 0; entry < 7; entry++)
		{
			Application.LoadLevel(2);
			Engine.Frame(Program.Step);
			foreach (var zone in new[] { "StartZone", "FinishZone" })
			{
				ClearLog();
				Find(zone).SendMessage("OnTriggerEnter");
				Find(zone).SendMessage("OnTriggerEnter");
				if (Count("StartApp interstitial shown") == 1)
				{
					if (zone == "StartZone") shownStart += entry;
					else shownFinish += entry;
				}
			}
		}
		Assert.Equal("14", shownStart);
		Assert.Equal("0246", shownFinish);
	}

	// ScreenControl
	[Fact]
	public void Quit_DeletesTheSavedScreenMode()
	{
		Open();
		PlayerPrefs.SetInt("ScreenMode", 1);
		Application.Quit();
		Assert.False(PlayerPrefs.HasKey("ScreenMode"));
	}
}
