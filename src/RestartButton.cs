using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class RestartButton : MonoBehaviour {
    public Texture bg_texture;
    public GoogleAnalyticsV4 googleAnalytics;
    public virtual void OnGUI() {
        GUI.backgroundColor = Color.clear;
        int alpha = 125;
        // Alpha 125 of 255 draws the button about half transparent.
        GUI.color = (Color)(new Color32((byte)255, (byte)255, (byte)255, (byte)alpha));
        // Both sides use height/5.5 so the button stays square; a 1080-pixel-high screen gives
        // about 196 pixels.
        if (GUI.Button(new Rect((float)(Screen.width * 1 / 26), ((float)Screen.height) * 0.5f / 14, ((float)Screen.height) / 5.5f, ((float)Screen.height) / 5.5f), bg_texture)) {
            googleAnalytics.LogEvent("ControlButton", "Restart", Boo.Lang.Runtime.RuntimeServices.op_Addition("Level:", PlayerPrefs.GetInt("ToLevel")), (long)0);
            Application.LoadLevel(2);
        }
    }
}
