using UnityEngine;

public class BgMusic : MonoBehaviour {
	
	public AudioClip levelBackgroundMusic;

	// Use this for initialization
	void Start () {
		// Needs an AudioSource on this object. PlayOneShot plays the clip once without looping.
		gameObject.audio.PlayOneShot(levelBackgroundMusic);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
