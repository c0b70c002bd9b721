/*
 * Draws a faint restart button near the top-left corner on each GUI pass; clicking it logs an
 * analytics event with the stored level and loads scene index 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RestartButton : MonoBehaviour {
    public Texture bg_texture;
    public GoogleAnalyticsV4 googleAnalytics;
    public virtual void OnGUI() {
        GUI.backgroundColor = Color.clear;
        GUI.color = new Color32(255, 255, 255, 125);
        // The button is a square whose side is one fifth-and-a-half of the screen height, so it
        // scales with resolution.
        if (GUI.Button(new Rect(Screen.width * 1 / 26, Screen.height * 0.5f / 14, Screen.height / 5.5f, Screen.height / 5.5f), bg_texture)) {
            googleAnalytics.LogEvent("ControlButton", "Restart", "Level:" + PlayerPrefs.GetInt("ToLevel"), 0);
            Application.LoadLevel(2);
        }
    }
}
