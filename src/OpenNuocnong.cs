/*
 * Handles a hot-water tap. One tap disables its collider, shows the water effect and starts a
 * looping sound. Two seconds later it turns on smoke and fades in the water effects every frame
 * until all of them report done. Two seconds after that, Done stops everything, plays the finish
 * sound and effect, and tells Lv5_Control to show the towel step.
 */
using UnityEngine;

public class OpenNuocnong : MonoBehaviour
{
	public GameObject myHelp;
	public GameObject effwater;
	
	public AudioClip audiowater;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public Transform effTransform;
	
	public Lv5_Control control;
	public CharControl charCtrl;
	public GameObject effSmoke;
	public BubbleChecker[] watereffs;
	/// <summary>
	/// Set by ShowSmoke and cleared once every fade-in is done, so the Update loop runs only in
	/// that window.
	/// </summary>
	bool EnableShowWater;
	
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale == 0) {
			return;
		}
		if (EnableShowWater) {
			// FadeIn is called on every checker here and again inside CheckAllChil, so each one
			// can get two calls per frame.
			foreach (BubbleChecker bubbleCtrl in watereffs) {
				bubbleCtrl.FadeIn ();	
			}
			if (CheckAllChil ()) {
				EnableShowWater = false;
				// Timeline example: tap at 0 s, smoke and fading start at 2 s, fades finish at T,
				// Done runs at T+2.
				Invoke ("Done", 2);
			}
		}
	}
	
	bool   CheckAllChil ()
	{
		foreach (BubbleChecker bubbleCtrl in watereffs) {
			// Stops at the first checker still fading, and returns true right away for an empty
			// array.
			if (!bubbleCtrl.FadeIn ()) {
				return false;
			}
		}
		return true;
	}

	void OnMouseDown ()
	{
		if (Time.timeScale == 0) {
			return;
		}
		if (GameObject.Find ("BG") != null) {
			GameObject.Find ("BG").GetComponent<Sound> ().PlaySoundTouch ();
		}
		
		
		GetComponent<Animator> ().enabled = false;	
		myHelp.SetActive (false);
		GetComponent<Collider2D> ().enabled = false;
		effwater.SetActive (true);
		PlayAudio ();
		
		Invoke ("ShowSmoke", 2);
	}

	void ShowSmoke(){
		effSmoke.SetActive (true);
		EnableShowWater = true;
	}

	void Done(){		
		GetComponent<AudioSource> ().Stop ();
		effSmoke.SetActive (false);
		effwater.SetActive (false);
		soundplay.PlayAudioFinishAction ();
		effManager.CreatEff (effTransform.transform);	
		control.ShowKhanlau ();
	}
	void Next(){
		
	}
	
	void PlayAudio ()
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audiowater != null) {
			
			GetComponent<AudioSource> ().clip = audiowater;
			GetComponent<AudioSource> ().volume = 1;
			// Looping keeps the water sound going until Done stops it.
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
