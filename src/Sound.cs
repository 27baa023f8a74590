/*
 * Audio hub that persists across scenes. It plays audio_NPT, and after three seconds starts
 * background music and loads Home. It also spawns particlesTouch at each unpaused left click.
 * Other scripts call its public methods to play, switch or stop music, and every play path checks
 * IsSound.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class Sound : MonoBehaviour {
	public AudioSource audioBG;
	public AudioClip[] soundBG;
	public AudioSource audioTouch;
	public AudioSource audio_NPT;
	public GameObject particlesTouch;
	private int currentIndex;
	// Use this for initialization
	void Awake () {
		// Keeps this object alive through the Home load started in NextScreen.
		DontDestroyOnLoad (this.gameObject);
	}

	void Start(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_NPT != null) {
				audio_NPT.Play ();
			}
		}
		Invoke ("NextScreen", 3f);
	}

	void NextScreen(){
		PlayAudioBG ();
		Application.LoadLevel ("Home");
	}

	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0){
			return;
		}
		if (Input.GetMouseButtonDown(0)){
			// z is forced to 0 so the particle sits on the 2D plane whatever the camera depth.
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (particlesTouch != null) {
				GameObject.Instantiate (particlesTouch, new Vector3 (mousePos.x, mousePos.y, 0f), Quaternion.identity);
			}
		}
	}

	public void PlayAudioBG(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audioBG != null) {
				audioBG.Play ();
			}
		}
	}

	public void PlaySoundTouch(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			// Skips the call if the touch sound is still playing, so rapid taps don't restart it.
			if (audioTouch != null && audioTouch.isPlaying == false) {
				audioTouch.Play ();
			}
		}
	}

	public void SetMusicBG(int index){
		// currentIndex starts at 0, so a first call with 0 leaves the clip unchanged, and
		// repeating the current index doesn't restart the track.
		if (currentIndex != index) {
			currentIndex = index;
			audioBG.clip = soundBG[index];
			if (PlayerPrefs.GetInt ("IsSound") == 0) {
				if (audioBG != null) {
					audioBG.Play ();
				}
			}
		}

	}

	public void TurnoffSoundBG(){
		if (audioBG != null) {
			audioBG.Stop();
		}

	}



}
