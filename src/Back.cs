/*
 * Draws a translucent, borderless image button near the top right on each GUI pass; a click logs
 * an analytics event tagged with the stored "ToLevel" value and shows the assigned back panel.
 */
using UnityEngine;

[System.Serializable]
public class Back : MonoBehaviour
{
    public Texture textureBack;
    public GameObject PanelBack;
    public GoogleAnalyticsV4 googleAnalytics;

    public virtual void OnGUI()
    {
        GUI.backgroundColor = Color.clear;
        GUI.color = new Color32(255, 255, 255, 100);
        if (GUI.Button(new Rect(Screen.width * 22 / 26, Screen.height * 0.5f / 14, Screen.height / 5.5f, Screen.height / 5.5f), textureBack))
        {
            googleAnalytics.LogEvent("ControlButton", "Back", "Level:" + PlayerPrefs.GetInt("ToLevel"), 0);
            PanelBack.SetActive(true);

        }

    }

    public virtual void Main()
    {
    }
}
