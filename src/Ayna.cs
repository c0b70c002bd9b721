/*
 * Shows a semi-transparent image button that switches between three follow-camera components on
 * the object named "Main Camera" in the order 1, 2, 3 and back to 1. Awake caches the three
 * components once. Each press in OnGUI leaves only the next one enabled and logs an analytics
 * event with the saved "ToLevel" value and the new camera's number.
 */
using UnityEngine;

public class Ayna : MonoBehaviour
{
	private CamSmoothFollow m_Camera_1;
	private CamSmoothFollow_2 m_Camera_2;
	private CamSmoothFollow_3 m_Camera_3;
	public virtual void Awake ()
	{
		m_Camera_1 = GameObject.Find("Main Camera").GetComponent<CamSmoothFollow>();
		m_Camera_2 = GameObject.Find("Main Camera").GetComponent<CamSmoothFollow_2>();
		m_Camera_3 = GameObject.Find("Main Camera").GetComponent<CamSmoothFollow_3>();
	}
	
	public Texture textureAyna;
	
	public GoogleAnalyticsV4 googleAnalytics;
	
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}
	
	public virtual void OnGUI ()
	{
		GUI.backgroundColor = Color.clear;
		GUI.color = new Color32(255, 255, 255, 100);
		// The x position uses integer math. On 1920x1080 it is 1920*22/26 = 1624, y is about 424
		// and the square side about 196.
		if (GUI.Button(new Rect(Screen.width*22/26, Screen.height*5.5f/14, Screen.height/5.5f, Screen.height/5.5f), textureAyna))
		{
			
			
			// If none of the three is enabled, no branch matches and the press changes nothing.
			if (m_Camera_1.enabled)
			{
				m_Camera_1.enabled = false;
				m_Camera_2.enabled = true;
				m_Camera_3.enabled = false;
				googleAnalytics.LogEvent("ControlButton","Camera","Level:" + PlayerPrefs.GetInt("ToLevel"),2);
			}
			else if(m_Camera_2.enabled)
			{
				m_Camera_1.enabled = false;
				m_Camera_2.enabled = false;
				m_Camera_3.enabled = true;
				googleAnalytics.LogEvent("ControlButton","Camera","Level:" + PlayerPrefs.GetInt("ToLevel"),3);
			}
			else if(m_Camera_3.enabled)
			{
				m_Camera_1.enabled = true;
				m_Camera_2.enabled = false;
				m_Camera_3.enabled = false;
				googleAnalytics.LogEvent("ControlButton","Camera","Level:" + PlayerPrefs.GetInt("ToLevel"),1);
			}
		}
	}
}
