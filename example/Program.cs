// The start: plays the engine's part. Builds the game scene (level 2) from the project's classes, wired as
// the scene wires them, and drives it from typed commands. Textures and clips are blank placeholders.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>The length of one frame, in seconds.</summary>
	public const float Step = 0.05f;

	public static void Main()
	{
		Start();
		Engine.Frame(Step);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0])
			{
			case "wait": Run(Number(words[1])); break;
			case "click": Engine.Click(Number(words[1]), Number(words[2])); Engine.Frame(Step); break;
			case "key": Engine.KeyUp(Enum.Parse<KeyCode>(words[1])); Engine.Frame(Step); break;
			case "send":
				var target = GameObject.Find(words[1]);
				if (target == null) Console.WriteLine("No active object " + words[1]);
				else target.SendMessage(words[2]);
				break;
			default: Console.WriteLine("Commands: wait S, click X Y, key Escape, send OBJECT MESSAGE"); break;
			}
		}
		Application.Quit();
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>Runs frames for the given seconds of real time.</summary>
	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
	}

	/// <summary>Loads the game scene, and builds it again each time level 2 is loaded.</summary>
	public static void Start()
	{
		Engine.LevelLoaded = level => { if (level == 2) BuildGameScene(); };
		Application.LoadLevel(2);
	}

	static GameObject Child(string name, GameObject parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Panel(string name)
	{
		var panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	public static void BuildGameScene()
	{
		var analytics = new GameObject("GAv4").AddComponent<GoogleAnalyticsV4>();
		var car = new GameObject("Car");
		var cube = new GameObject("Cube");

		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<Skybox>().material = new Material();
		CamSmoothFollow[] views = { camera.AddComponent<CamSmoothFollow>(), camera.AddComponent<CamSmoothFollow_2>(), camera.AddComponent<CamSmoothFollow_3>() };
		Vector3[] offsets = { new Vector3(0, 3, -8), new Vector3(0, 8, -16), new Vector3(8, 2, 0) };
		for (int i = 0; i < views.Length; i++)
		{
			views[i].target = car.transform;
			views[i].offset = offsets[i];
			views[i].enabled = i == 0;
		}

		var points = new GameObject("LevelPoints");
		for (int n = 1; n <= 3; n++)
		{
			var level = Child("Level_" + n, points);
			var look = level.AddComponent<LevelRenderSetting>();
			look.ambientLight = new Color(0.3f * n, 0.3f * n, 0.3f * n);
			look.fog = n == 3;
			look.fogColor = new Color(0.5f, 0.5f, 0.6f);
			look.fogDensity = 0.01f * n;
			look.skyboxColor = new Color(0.5f, 0.5f, 0.2f * n);
			look.carLight = n != 3;
			Child("StartPoint", level).transform.position = new Vector3(100 * n, 0, 0);
			Child("FinishPoint", level).transform.position = new Vector3(100 * n, 0, 900);
		}

		var terrain = new GameObject("Terrain").AddComponent<Terrain>();
		var palmTerrain = new GameObject("PalmTerrain").AddComponent<Terrain>();
		new GameObject("Directional Light") { tag = "DLight" }.AddComponent<Light>();

		var panelComplete = Panel("PanelComplete");
		var panelBack = Panel("PanelBack");
		var timerText = Child("TimerText", panelComplete);
		timerText.AddComponent<Text>();
		var levelText = Child("LevelText", panelComplete);
		levelText.AddComponent<Text>().text = "Level Completed";

		var game = new GameObject("Game").AddComponent<CarToPoint>();
		game.Car = car;
		game.Cube = cube;
		game.ToLevel = 1;
		game.PanelComplete = panelComplete;
		game.PanelFailed = Panel("PanelFailed");
		game.PanelBack = panelBack;
		game.terrain = terrain;
		game.palmTerrain = palmTerrain;
		game.googleAnalytics = analytics;
		game.timerText = timerText;
		game.levelText = levelText;

		var ayna = new GameObject("Ayna").AddComponent<Ayna>();
		ayna.textureAyna = new Texture();
		ayna.googleAnalytics = analytics;
		var back = new GameObject("Back").AddComponent<Back>();
		back.textureBack = new Texture();
		back.PanelBack = panelBack;
		back.googleAnalytics = analytics;
		var restart = new GameObject("RestartButton").AddComponent<RestartButton>();
		restart.bg_texture = new Texture();
		restart.googleAnalytics = analytics;
		var sound = new GameObject("Ses").AddComponent<Ses>();
		sound.textureOpen = new Texture();
		sound.googleAnalytics = analytics;

		var flashLight = new GameObject("FlashLight");
		flashLight.AddComponent<Light>();
		flashLight.AddComponent<flashLightWink>();

		var music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<BgMusic>().levelBackgroundMusic = new AudioClip { name = "music" };

		new GameObject("AdmobControl").AddComponent<AdmobControl>();
		new GameObject("AdService").AddComponent<AdService>();
		new GameObject("AdSource").AddComponent<AdSource>();
		new GameObject("banner").AddComponent<banner>();
		var startZone = new GameObject("StartZone");
		startZone.AddComponent<Collider>();
		startZone.AddComponent<Adzone>().StartPoint = true;
		var finishZone = new GameObject("FinishZone");
		finishZone.AddComponent<Collider>();
		finishZone.AddComponent<Adzone>();

		var extended = new GameObject("ExtendedButtons").AddComponent<ExtendedButtonControls>();
		extended.ButtonsType = ExtendedButtonControls.ExtendedButtonType.Show;
		extended.ButtonsMode = ExtendedButtonControls.ExtendedButtonsMode.AllButtons;
		extended.PnlLoading = Panel("PnlLoading");
		extended.PnlSplash = Panel("PnlSplash");
		extended.BtnMoreGames = new GameObject("BtnMoreGames");
		extended.BtnVoteGame = new GameObject("BtnVoteGame");
		extended.BtnNotificationCount = new GameObject("BtnNotificationCount");
		Child("Count", extended.BtnNotificationCount).AddComponent<Text>();
		extended.NotificationSound = new AudioClip { name = "notification" };
		extended.googleAnalytics = analytics;

		new GameObject("ScreenControl").AddComponent<ScreenControl>();
	}
}
