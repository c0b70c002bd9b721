// Stand-in for the Google Analytics V4 plugin: reports each event through Debug.Log instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics event: " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value);
	}
}
