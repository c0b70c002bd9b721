/*
 * Holds three screen object references and erases the saved ScreenMode preference when the
 * application quits.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScreenControl : MonoBehaviour {
	public GameObject MainScreen;
	public GameObject LevelScreen;
	public GameObject GameScreen;

	void Awake () {
	}
	void Update () {
	
	}

	void OnApplicationQuit () {
		// After removal, the next launch finds no stored ScreenMode value.
		PlayerPrefs.DeleteKey ("ScreenMode");
	}
}
