/*
 * Handles a lid that is opened by a tap. The tap plays a touch sound, hides the hint and disables
 * its own collider so one tap counts once. Open then swaps the lid images and asks
 * Lv4_ControlActive for the coloured-water step. Once Close has run, a later Open asks for the
 * white-water step instead.
 */
using UnityEngine;

public class NapchuaNuocxa : MonoBehaviour
{
	public GameObject myHelp;
	public Lv4_ControlActive control;
	public CharControl CharCtrl;
	/// <summary>
	/// Stays false until the first Close and decides which control call Open makes.
	/// </summary>
	bool DoneAction1;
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

		// The touch sound plays only if an active object named BG is found.
		if (GameObject.Find ("BG") != null) {
			GameObject.Find ("BG").GetComponent<Sound> ().PlaySoundTouch ();
		}
		
		myHelp.SetActive (false);
		// The collider goes off to block repeat taps; nothing in this class turns it back on.
		GetComponent<Collider2D> ().enabled = false;
		Open ();
	}

	void Open ()
	{
		GameObject imgopen = transform.GetChild (0).gameObject;
		
		GameObject imgclose = transform.GetChild (1).gameObject;
		
		// Open shows child 1 and hides child 0, the reverse of Close.
		imgopen.SetActive (false);
		imgclose.SetActive (true);
		if (!DoneAction1) {
			control.Call_ActiveNuocxaColor ();
		} else {
			control.Call_ActiveNuocxaWhite ();
		}
		CharCtrl.Smile ();
	}

	public void Close ()
	{
		GameObject imgopen = transform.GetChild (0).gameObject;
		
		GameObject imgclose = transform.GetChild (1).gameObject;

		imgopen.SetActive (true);
		imgclose.SetActive (false);
		// The flag only ever changes from false to true, so every Open after the first Close takes
		// the white-water path.
		if (!DoneAction1) {
			DoneAction1 = true;
		}
	}

}
