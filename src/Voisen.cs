/*
 * While the mouse is held, shows effWater and loops audio_xanuoc, and on release hides it and
 * stops the sound. ActiveVoisen calls GetLocal and then Active on two other components of this
 * object.
 */
using UnityEngine;

public class Voisen : MonoBehaviour {
	public AudioClip audio_xanuoc;
	public GameObject effWater;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ActiveVoisen(){
		GetComponent<GetLocalPosToUseDrap> ().GetLocal ();
		GetComponent<ActiveToPlay> ().Active ();
	}


	void OnMouseDown () {
		// A paused game ignores the press, but the release still runs.
		if(Time.timeScale == 0){
			return;
		}
		effWater.SetActive (true);
		PlayAudio ();
	}

	void OnMouseUp () {
		effWater.SetActive (false);
		// Stop runs even when sound was off or the press was ignored.
		GetComponent<AudioSource> ().Stop ();
	}

	public void PlayAudio () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_xanuoc != null) {
				GetComponent<AudioSource> ().clip = audio_xanuoc;
				GetComponent<AudioSource> ().volume = 1f;
				// Looping keeps the clip going for the whole hold.
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
