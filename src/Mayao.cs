/*
 * Handles a dragged item that works across four target areas in a fixed order. While the item
 * overlaps the current target, each physics step animates the item, plays its sound and raises
 * that target sprite's alpha by 0.01. A full target switches its own collider off, turns the item,
 * and enables the next target and its hint. The fourth target ends the task: it shows an effect,
 * removes Vetrach, and a second later closes the layout and destroys the item.
 */
using UnityEngine;

public class Mayao : MonoBehaviour
{
	/// <summary>
	/// Target and Help are parallel, indexed 0 to 3: each stage's collider pairs with the hint of
	/// the same index, and both arrays need at least four entries.
	/// </summary>
	public Collider2D[] Target;
	public GameObject[] Help;
	public DrapItem Parent;
	public AudioClip audioeff;
	/// <summary>
	/// Becomes true only when the fourth target is full.
	/// </summary>
	public bool Done;
	public GameObject Vetrach;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public LayoutVaao myLayout;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	/// <summary>
	/// Runs for every physics step the overlap lasts. Going from alpha 0 to 1 takes 100 calls at
	/// 0.01 each, about 2 s at Unity's default 0.02 s fixed step. The else-if chain fills at most
	/// one target per call.
	/// </summary>
	void OnTriggerStay2D (Collider2D other)
	{

		if (other.Equals (Target [0])) {
			Parent.GetComponent<Animator> ().enabled = true;
			Parent.GetComponent<Animator> ().SetInteger ("state", 1);

			PlayAudioItem ();
			Help [0].SetActive (false);
			Color spriteColor = other.GetComponent<SpriteRenderer> ().color;
			spriteColor = new Color (spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a + 0.01f);		
			other.GetComponent<SpriteRenderer> ().color = spriteColor;

			// Stage complete: the item turns to -90 degrees, the animator stops so the pose holds,
			// and the next target and its hint become the only live ones.
			if (spriteColor.a >= 1) {
				Parent.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -90));
				soundplay.PlayAudioFinishAction ();
				Parent.GetComponent<Animator> ().enabled = false;
				Target [0].enabled = false;
				Parent.Help2 = Help [1];
				// The next collider is switched on only here, so Target[1] is enabled only after
				// Target[0] has filled.
				Target [1].enabled = true;
				Help [1].SetActive (true);
			}
		} else if (other.Equals (Target [1])) {
			Parent.GetComponent<Animator> ().enabled = true;
			Parent.GetComponent<Animator> ().SetInteger ("state", 1);
			PlayAudioItem ();
			Help [1].SetActive (false);
			Color spriteColor = other.GetComponent<SpriteRenderer> ().color;
			spriteColor = new Color (spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a + 0.01f);		
			other.GetComponent<SpriteRenderer> ().color = spriteColor;

			if (spriteColor.a >= 1) {
				// The item's rotation alternates across stages: -90, then 0, then -90 again for
				// the third.
				Parent.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
				soundplay.PlayAudioFinishAction ();
				Parent.GetComponent<Animator> ().enabled = false;
				Target [1].enabled = false;
				Parent.Help2 = Help [2];
				Target [2].enabled = true;
				Help [2].SetActive (true);
			}
		} else if (other.Equals (Target [2])) {
			Parent.GetComponent<Animator> ().enabled = true;
			Parent.GetComponent<Animator> ().SetInteger ("state", 1);
			PlayAudioItem ();
			Help [2].SetActive (false);
			Color spriteColor = other.GetComponent<SpriteRenderer> ().color;
			spriteColor = new Color (spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a + 0.01f);		
			other.GetComponent<SpriteRenderer> ().color = spriteColor;

			if (spriteColor.a >= 1) {
				Parent.GetComponent<Animator> ().enabled = false;
				Parent.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -90));
				soundplay.PlayAudioFinishAction ();
				Target [2].enabled = false;
				Parent.Help2 = Help [3];
				Target [3].enabled = true;
				Help [3].SetActive (true);
			}
		} else if (other.Equals (Target [3])) {
			Parent.GetComponent<Animator> ().enabled = true;
			Parent.GetComponent<Animator> ().SetInteger ("state", 1);
			PlayAudioItem ();
			Help [3].SetActive (false);
			Color spriteColor = other.GetComponent<SpriteRenderer> ().color;
			spriteColor = new Color (spriteColor.r, spriteColor.g, spriteColor.b, spriteColor.a + 0.01f);		
			other.GetComponent<SpriteRenderer> ().color = spriteColor;

			// Final stage: no further target is enabled; instead the item stops and tweens back to
			// its default position.
			if (spriteColor.a >= 1) {
				soundplay.PlayAudioFinishAction ();
				effManager.CreatEff (effTransform);
				Destroy (Vetrach.gameObject);
				Done = true;
				Target [3].enabled = false;
				Parent.StopMove (true);

				Parent.GetComponent<TweenManager> ().MoveBackPositionDefault (false);
				// Close runs 1 second later, so the move-back tween can play before the item is
				// destroyed.
				Invoke ("Close", 1);
			}
		}
	}
	void Close(){
		myLayout.Close();
		Destroy(Parent.gameObject);
	}

	void PlayAudioItem ()
	{
		// The isPlaying check stops the clip from restarting on every physics step while the
		// overlap lasts; it plays again only after it has finished.
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audioeff != null && !GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource> ().clip = audioeff;
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
