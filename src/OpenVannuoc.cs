/*
 * Handles a valve tap. It starts a looping water sound, hides the hint, disables its own collider
 * and sets both the valve and water animators to state 1. After 3 s, Done stops the sound, returns
 * the valve to state 0, plays the finish sound and effect, and tells Lv4_ControlActive to enable
 * the lid button.
 */
using UnityEngine;

public class OpenVannuoc : MonoBehaviour
{
	public GameObject myHelp;
	public Animator myani;
	public Animator waterani;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public Lv4_ControlActive control;
	public AudioClip audiowater;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown ()
	{
		if (Time.timeScale == 0) {
			return;
		}
		
		PlayAudioWater ();
		myHelp.SetActive (false);
		GetComponent<Collider2D> ().enabled = false;
		myani.SetInteger ("state", 1);
		waterani.SetInteger ("state", 1);
		// A fixed 3 s runs between the tap and Done.
		Invoke ("Done", 3);
	}

	void Done ()
	{
		GetComponent<AudioSource> ().Stop ();
		// Only the valve animator goes back to state 0; the water animator stays in state 1.
		myani.SetInteger ("state", 0);
		soundplay.PlayAudioFinishAction ();
		effManager.CreatEff (transform);
		control.Call_ActiveNapchuanuocxa_Button ();
	}

	/// <summary>
	/// Plays only when sound is on, and loops so the water keeps playing until Done calls Stop.
	/// </summary>
	public void PlayAudioWater ()
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audiowater != null) {
			
			GetComponent<AudioSource> ().clip = audiowater;
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
