/*
 * While IsDestroy is set, shrinks the object a little on each unpaused frame; once its x scale
 * reaches 0.6 it spawns effDestroy at its position and destroys itself.
 */
using UnityEngine;

public class SoapDestroy : MonoBehaviour {
	public bool IsDestroy;
	public GameObject effDestroy;

	ParticleSystem par;

	// Use this for initialization
	void Start () {
		par = GetComponent<ParticleSystem> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0){
			return;
		}
		if (IsDestroy == true) {
			// The shrink is per frame, not per second. Starting from scale 1, about 134 frames
			// bring x down to 0.6.
			transform.localScale = new Vector3 (transform.localScale.x - 0.003f, transform.localScale.y - 0.003f, 1f);
			if (transform.localScale.x <= 0.6f) {
				KillParticles ();
			}
		}
	}

	void KillParticles () {
		Instantiate (effDestroy, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}
}
