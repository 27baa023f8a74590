/*
 * Handles a single tap: it disables its own collider, hides the hint, opens the washing-machine
 * door through Maygiat, and plays the finish sound and effect here. It then tells
 * Lv4_ControlActive to activate the dress step.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
	public GameObject myHelp;
	public Maygiat maygiatCtrl;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Lv4_ControlActive control;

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
		
		
		// The collider goes off first, so this chain runs once per enable.
		GetComponent<Collider2D> ().enabled = false;	
		myHelp.SetActive (false);
		maygiatCtrl.OpenDoor ();
		SoundPlay.PlayAudioFinishAction ();
		effManager.CreatEff (transform);
		control.Call_ActiveDress ();
	}
}
