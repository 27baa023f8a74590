/*
 * Handles a power button. After the pause check and touch sound, a tap hides the hint, disables
 * the collider, loops the run sound and starts the machine animation. Five seconds later, Done
 * shows the effect, makes the character smile, stops the sound and sets the water animator to
 * state 2. Next follows 2 s after that and tells Lv4_ControlActive to activate the door-close
 * step.
 */
using UnityEngine;

public class Power : MonoBehaviour
{
	public GameObject myHelp;
	public Animator myAni;
	public Animator waterAni;
	public Lv4_ControlActive control;
	public CharControl charCtrl;

	public AudioClip audiorun;
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;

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

		if (GameObject.Find ("BG") != null) {
			GameObject.Find ("BG").GetComponent<Sound> ().PlaySoundTouch ();
		}
		
		
		myHelp.SetActive (false);
		GetComponent<Collider2D> ().enabled = false;
		PlayAudioRun ();
		myAni.SetInteger ("state", 1);
		// Timeline example: tap at 0 s, Done at 5 s, Next at 7 s.
		Invoke ("Done", 5);
	}

	void Done(){
		effManager.CreatEff (effTransform);
		charCtrl.Smile ();
		GetComponent<AudioSource> ().Stop ();
		myAni.SetInteger ("state", 0);
		// State 2 on the water animator is set here, after the machine returns to state 0.
		waterAni.SetInteger ("state", 2);

		Invoke ("Next", 2);

	}

	void Next(){
		control.Call_ActiveDoorClose ();
	}

	public void PlayAudioRun ()
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audiorun != null) {
			
			GetComponent<AudioSource> ().clip = audiorun;
			GetComponent<AudioSource> ().volume = 1;
			// Looping keeps the run sound going until Done calls Stop.
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().Play ();
		}
	}


}
