/*
 * Toggles all game audio from a translucent on-screen button by pausing or resuming the global
 * AudioListener, saving the state to the "GameSound" preference as 1 or 0, and logging each toggle
 * with the stored level.
 */
using UnityEngine;

[System.Serializable]
public class Ses : MonoBehaviour
{
    public Texture textureOpen;
    public GoogleAnalyticsV4 googleAnalytics;
    public AudioSource[] allAudioSources;

    public bool isSound = true;

    public virtual bool getSoundFlag()
    {
        return isSound;

    }
    public virtual void Start()
    {
        PlayerPrefs.SetInt("GameSound", 1);
    }
    public virtual void stopSound()
    {
        AudioListener.pause = true;
        PlayerPrefs.SetInt("GameSound", 0);
    }
    public virtual void startSound()
    {
        AudioListener.pause = false;
        PlayerPrefs.SetInt("GameSound", 1);
    }

    public virtual void OnGUI()
    {

        GUI.backgroundColor = Color.clear;
        GUI.color = new Color32(255, 255, 255, 125);
        if (GUI.Button(new Rect(Screen.width * 1 / 26, Screen.height * 3 / 14, Screen.height / 5.5f, Screen.height / 5.5f), textureOpen))
        {

            // The branch follows the listener's pause state rather than isSound, which is only
            // flipped afterwards to mirror it.
            if (AudioListener.pause)
            {
                startSound();
                // The event value records the new state: 1 when sound is turned on, 0 when it is
                // turned off.
                googleAnalytics.LogEvent("ControlButton", "Sound", "Level:" + PlayerPrefs.GetInt("ToLevel"), 1);
            }
            else
            {
                stopSound();
                googleAnalytics.LogEvent("ControlButton", "Sound", "Level:" + PlayerPrefs.GetInt("ToLevel"), 0);
            }
            isSound = !isSound;
        }

    }

    public virtual void Main()
    {
    }
    
}
