/*
 * Runs a level's panel display. On start it shows the second main panel with a zoom sound. The
 * ShowGUI methods keep one of three sub-panels visible at a time. Closing hides the black
 * backdrop, slides the first panel back and spins the second panel away, and only when that tween
 * ends does control pass to lv6_Control.
 */
using UnityEngine;
using Holoville.HOTween;

public class Lv5_Gui1 : MonoBehaviour
{
	public GameObject gui_trongmat;
	public GameObject gui_phanma;
	public GameObject gui_sonmoi;
	public GameObject guimain1;
	public GameObject guimain2;
	public GameObject blackbg;

	public AudioClip audioeff_show;
	public AudioClip audioeff_zoomin;

	public lv6_Control control;

	// Use this for initialization
	void Start ()
	{
		ShowGui_Main2 ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void ShowGui_Main1 ()
	{
		PlayAudio (audioeff_show);
		guimain1.SetActive (true);
	}

	void ShowGui_Main2 ()
	{
		PlayAudio (audioeff_zoomin);
		guimain2.SetActive (true);
	}

	/// <summary>
	/// Each ShowGUI method turns on one sub-panel and turns off the other two, so only one of the
	/// three is left active after any of these calls.
	/// </summary>
	void ShowGUI1 ()
	{
		gui_trongmat.SetActive (true);
		gui_phanma.SetActive (false);
		gui_sonmoi.SetActive (false);
	}

	void ShowGUI2 ()
	{
		gui_trongmat.SetActive (false);
		gui_phanma.SetActive (true);
		gui_sonmoi.SetActive (false);
	}

	void ShowGUI3 ()
	{
		gui_trongmat.SetActive (false);
		gui_phanma.SetActive (false);
		gui_sonmoi.SetActive (true);

	}

	void CloseAllGui ()
	{

		blackbg.SetActive (false);
		guimain1.GetComponent<TweenManager> ().MoveBackPositionDefault (true);

		// Scale goes to zero while z rotation adds 360 degrees on top of the current value (the
		// true flag makes it relative), so over 1 second the panel turns once as it shrinks away.
		TweenParms parms = new TweenParms ().Prop ("localScale", Vector3.zero).Prop ("rotation", new Vector3 (0, 0, 360), true);
		HOTween.To (guimain2.transform, 1, parms).ApplyCallback (CallbackType.OnComplete, Done);

	}
	/// <summary>
	/// Runs as the tween's OnComplete callback, so Show_Gui_Thaydo is reached only after the
	/// spin-out has finished.
	/// </summary>
	void Done ()
	{
		control.Show_Gui_Thaydo ();
	}
		
	void PlayAudio (AudioClip a)
	{
		// Plays only when the IsSound preference is 0, which is also its value when never saved,
		// and the clip is set; the new clip replaces whatever the AudioSource was playing.
		if (PlayerPrefs.GetInt ("IsSound") == 0 && a != null) {
			GetComponent<AudioSource> ().clip = a;
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
