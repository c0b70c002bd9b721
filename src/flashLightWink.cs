/*
 * Blinks the Light on this object. Update counts down timeDelay seconds, then a coroutine turns
 * the light on for flashLight seconds.
 */
using UnityEngine;
using System.Collections;

public class flashLightWink : MonoBehaviour {
	Light light;

	public float timeDelay = 3;

	public float flashLight = .25f;

	//WE USE THIS TO COUNT DOWN TO ZERO FROM TIMEDELAY
	public float timeLeft;
	
	public virtual void Start () {
		timeLeft = timeDelay;
		light = (Light)gameObject.GetComponent(typeof(Light));
		light.enabled = false;
	}
	
	public virtual IEnumerator Sondur () {
		light.enabled = true;
		yield return new WaitForSeconds(flashLight);
        light.enabled = false;
	}
	
	public virtual void Update () {
		if (timeLeft <= 0) {
			StartCoroutine(Sondur());
			// The countdown restarts as the flash starts, so flashes begin every timeDelay
			// seconds.
			timeLeft = timeDelay;
		} else {
			timeLeft -= Time.deltaTime;
		}
	}
}
