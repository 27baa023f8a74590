/*
 * Runs a timed talking popup. After timeDelayPlaySound seconds it shows TextPopup and the speaking
 * mouth and plays audio_popup, then audio_popup2 if one is set. It then restores MouthDF, hides
 * the text, and activates OJReceiveMess, sending it the method named in mess. Each step is chained
 * by Invoke using the clip lengths: PlayAudio, then optionally PlayAudio2, then ClosePopup, then
 * Next.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShowPopup : MonoBehaviour {
	public float timeDelayPlaySound;
	public AudioClip audio_popup;
	public AudioClip audio_popup2;
	public float time;
	public float time2;
	public GameObject OJReceiveMess;
	public string mess;
	public GameObject MouthSpeak;
	public GameObject MouthDF;
	public GameObject TextPopup;

	// Use this for initialization
	void Start () {
		Invoke ("PlayAudio", timeDelayPlaySound);

		// A clip's length replaces the inspector time only when that clip is assigned, so a popup
		// with no clip still waits the time set by hand.
		if (audio_popup != null) {
			time = audio_popup.length;
		}
		if (audio_popup2 != null) {
			time2 = audio_popup2.length;
		}
	}

	void PlayAudio () {
		if (TextPopup != null) {
			TextPopup.SetActive (true);
		}
		MouthDF.SetActive (false);

		if (MouthSpeak != null) {
			MouthSpeak.SetActive (true);
		}

		// IsSound 0 means sound on, and PlayerPrefs returns 0 for an unset key, so sound is on by
		// default. When muted, the popup still waits out the same timing.
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_popup != null) {
				GetComponent<AudioSource> ().clip = audio_popup;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}

		if (audio_popup2 == null) {
			Invoke ("ClosePopup", time);
		} else {
			Invoke ("PlayAudio2", time);
		}
	}

	void PlayAudio2 () {

		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_popup2 != null) {
				GetComponent<AudioSource> ().clip = audio_popup2;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
		Invoke ("ClosePopup", time2);
	}

	void ClosePopup () {
		if (MouthSpeak != null) {
			Destroy (MouthSpeak.gameObject);
		}
		MouthDF.SetActive (true);
		if (TextPopup != null) {
			TextPopup.SetActive (false);
		}
		GetComponent<AudioSource> ().Stop ();
		Next ();
	}

	void Next () {
		if (OJReceiveMess != null) {
			OJReceiveMess.SetActive (true);
			// mess is a method name for SendMessage, and a receiver without that method is not an
			// error.
			if (mess != null && mess != string.Empty) {
				OJReceiveMess.SendMessage (mess, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
