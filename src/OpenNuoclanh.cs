/*
 * Handles a cold-water tap with two phases. The first tap runs water with animator state 1 for 5
 * s, then Done1 marks the phase done and calls Lv5_Control.FindToShow. A tap after that waits 2 s,
 * then fades the bubbles every frame until all of them report done. Done2 then runs and, 2 s
 * later, activates the next item.
 */
using UnityEngine;

public class OpenNuoclanh : MonoBehaviour
{
	public GameObject myHelp;
	public GameObject effwater;
	public Animator aniwater;
	
	public AudioClip audiowater;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public EffDoneAction effManager2;
	public Lv5_Control control;
	public BubbleChecker[] BubbleCheckers;
	public GameObject effBubble;
	public CharControl charCtrl;
	/// <summary>
	/// True only from Clean until the frame in which every bubble checker reports done.
	/// </summary>
	bool EnableClean;
	/// <summary>
	/// Chooses the phase in OnMouseDown: false means the first water run, true means cleaning.
	/// </summary>
	bool IsDoneAction1;
	public ActiveToPlay NextItem;
	
	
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
		if (EnableClean) {
			// FadeOut is called here on every checker, and CheckAllChil calls it again, so while
			// cleaning each checker can get two FadeOut calls per frame.
			foreach (BubbleChecker bubbleCtrl in BubbleCheckers) {
				bubbleCtrl.FadeOut ();	
			}
			if (CheckAllChil ()) {
				// The flag is cleared before Invoke, so Done2 is scheduled only once. Timeline
				// example: cleaning starts at 2 s after the tap, bubbles finish at T, Done2 runs
				// at T+2 and Next at T+4.
				EnableClean = false;
				Invoke ("Done2", 2);
			}
		}
		
	}
	
	bool   CheckAllChil ()
	{
		// Returns false at the first checker still fading, and true at once for an empty array.
		foreach (BubbleChecker bubbleCtrl in BubbleCheckers) {
			if (!bubbleCtrl.FadeOut ()) {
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
		if (!IsDoneAction1) {
			aniwater.SetInteger ("state", 1);
			Invoke ("Done1", 5);
		} else {
			Invoke ("Clean", 2);
		
		}
	}

	void Clean(){
		EnableClean = true;
	}

	void Done1(){
		aniwater.SetInteger ("state", 3);
		IsDoneAction1 = true;
		GetComponent<AudioSource> ().Stop ();
		effwater.SetActive (false);
		soundplay.PlayAudioFinishAction ();
		effManager.CreatEff (aniwater.transform);
		control.FindToShow ();
	}

	void Done2(){
		charCtrl.Smile ();
		Destroy (effBubble);
		GetComponent<AudioSource> ().Stop ();
		effwater.SetActive (false);
		effManager2.CreatEff (aniwater.transform);
		Invoke ("Next", 2);
	}

	void Next(){
		NextItem.Active ();
	}

	void PlayAudio ()
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audiowater != null) {
			
			GetComponent<AudioSource> ().clip = audiowater;
			GetComponent<AudioSource> ().volume = 1;
			// Looping keeps the water sound going until Done1 or Done2 stops it.
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().Play ();
		}
	}


}
