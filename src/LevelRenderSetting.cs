using UnityEngine;

/// <summary>
/// The look of one level, on LevelPoints/Level_N; CarToPoint applies it when the level starts.
/// </summary>
public class LevelRenderSetting : MonoBehaviour {
	public Color ambientLight;
	public bool fog;
	public Color fogColor;
	public float fogDensity;
	public Color skyboxColor;
	public bool carLight;
}
