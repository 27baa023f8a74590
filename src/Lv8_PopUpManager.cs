/*
 * Runs two separate narrated popups. The first appears on start, and after its clip plus half a
 * second DonePopup1 hands play to the character and items. The second popup, once shown, uses the
 * same clip-length timing and ends by asking Chamdiem to show the score.
 */
using UnityEngine;

public class Lv8_PopUpManager : MonoBehaviour
{
	public GameObject[] listPopup;
	public AudioClip[] ListSound;
	public Animator PopupBeptruong1;
	public Animator PopupBeptruong2;
	public CharControl charcontrol;
	public GameObject ItemManager;
	public Chamdiem chamdiemCtrl;

	void Start ()
	{
		ShowPopUp1 ();
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

	void ShowPopUp1 ()
	{
		listPopup [0].SetActive (true);
	}


	void PlayAudioIntro_1 ()
	{
		PopupBeptruong1.SetInteger ("state", 1);
		PlayAudio (ListSound [0]);
		Invoke ("DonePopup1", (ListSound [0].length + 0.5f));

	}



	void DonePopup1 ()
	{
		
		GetComponent<AudioSource> ().Stop ();
		// Stopping the source and cancelling pending invokes first means that, if this runs early,
		// no scheduled DonePopup1 is left to repeat the work on a popup already destroyed.
		CancelInvoke ();
		PopupBeptruong1.SetInteger ("state", 0);
		// Character control and the item manager are switched on only here, after the opening
		// narration ends.
		charcontrol.enabled = true;
		ItemManager.SetActive (true);
	
		Destroy (listPopup [0].gameObject);

	}



	void ShowPopUp2 ()
	{
		listPopup [1].SetActive (true);
	}



	void PlayAudioIntro_2 ()
	{
		PopupBeptruong2.SetInteger ("state", 1);
		PlayAudio (ListSound [1]);
		Invoke ("DonePopup2", (ListSound [1].length + 0.5f));
	}

	/// <summary>
	/// Runs the same teardown for the second popup, but ends in the score display instead of
	/// enabling play.
	/// </summary>
	void DonePopup2 ()
	{
		
		GetComponent<AudioSource> ().Stop ();
		CancelInvoke ();
		PopupBeptruong2.SetInteger ("state", 0);
		chamdiemCtrl.ShowScore ();		
		Destroy (listPopup [1].gameObject);
		
	}




	void PlayAudio (AudioClip a)
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && a != null) {
			GetComponent<AudioSource> ().clip = a;
			GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
