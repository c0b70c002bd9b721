// Stand-in for the share plugin (SPShareUtility): reports what it is asked to share; shares nothing.
using UnityEngine;

public static class SPShareUtility
{
	public static void TwitterShare(string status, Texture2D media) { Share("Twitter", status, media); }
	public static void FacebookShare(string message, Texture2D media) { Share("Facebook", message, media); }
	public static void ShareMedia(string caption, string message, Texture2D media) { Share("native share, " + caption, message, media); }

	static void Share(string to, string text, Texture2D media)
	{
		Debug.Log("Share to " + to + ": " + text + " with a " + media.width + "x" + media.height + " screenshot");
	}
}
