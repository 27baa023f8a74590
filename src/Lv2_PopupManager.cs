/*
 * Runs two popups in turn: Start activates listPopup[0] and ShowPopUp2 activates listPopup[1].
 * PlayAudioIntro_1 and PlayAudioIntro_2 play ListSound[0] or ListSound[1] and schedule the
 * matching DonePopup half a second after that clip's length. DonePopup1 enables charcontrol and
 * calls gianControl.Instance, DonePopup2 calls gianControl.ShowMyItem, and each destroys its
 * popup.
 */
using UnityEngine;

public class Lv2_PopupManager : MonoBehaviour {
	public GameObject[] listPopup;
	public AudioClip[] ListSound;
	public Animator PopupBeptruong;
	public CharControl charcontrol;
	public GianControl gianControl;

	// Use this for initialization
	void Start () {
		ShowPopUp1 ();
	}

	// Update is called once per frame
	void Update () {

	}

	void ShowPopUp1 () {
		listPopup [0].SetActive (true);
	}

	void PlayAudioIntro_1 () {
		PopupBeptruong.SetInteger ("state", 1);
		PlayAudio (ListSound [0]);
		// The wait uses the clip's length whether or not PlayAudio actually played it.
		Invoke ("DonePopup1", ListSound [0].length + 0.5f);
	}

	void DonePopup1 () {
		GetComponent<AudioSource> ().Stop ();
		// CancelInvoke drops every pending Invoke on this script, not just this one.
		CancelInvoke ();
		PopupBeptruong.SetInteger ("state", 0);
		charcontrol.enabled = true;
		gianControl.Instance ();
		Destroy (listPopup [0].gameObject);
	}

	public void ShowPopUp2 () {
		listPopup [1].SetActive (true);
	}

	void PlayAudioIntro_2 () {
		PlayAudio (ListSound [1]);
		Invoke ("DonePopup2", ListSound [1].length + 0.5f);
	}

	void DonePopup2 () {
		GetComponent<AudioSource> ().Stop ();
		CancelInvoke ();
		gianControl.ShowMyItem ();
		Destroy (listPopup [1].gameObject);
	}

	void PlayAudio(AudioClip a){
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}
}
