/*
 * Acts as a drag-to-clean tool: while it overlaps the object named nameClean, it plays its
 * cleaning animation and fades that object, destroying it once faded. Update then sees the object
 * is gone, docks the tool under mygui, makes the character smile and activates NextItem two
 * seconds later. Pressing lifts the tool off mygui and tweens mygui away, and releasing docks it
 * and tweens mygui back.
 */
using UnityEngine;

public class CleanVetban : MonoBehaviour {
	public string nameClean;
	public AudioClip audioItemClean;
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public CharControl Char;
	public GameObject effDoneStep;
	public ActiveToPlay NextItem;
	public GameObject mygui;
	public GameObject effClean;
	
	bool DoneAction;
	bool check;
	void Start () {
	
	}
	void OnMouseDown(){
		if(Time.timeScale == 0){
			return;
		}
		// Unparenting keeps the tool from following mygui while mygui tweens away.
		this.transform.parent = null;
		mygui.GetComponent<TweenManager>().MoveBackPositionDefault(false);
	}
	void OnMouseUp(){
		this.transform.parent = mygui.transform;
		mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
	}
	void Update () {
		if(Time.timeScale == 0){
			return;
		}
		if(check){
			// GameObject.Find returns null once the target is destroyed, which marks the cleaning
			// as finished; check keeps this search off until contact has happened.
			if(GameObject.Find(nameClean) == null){
				GetComponent<Animator>().enabled = false;
				effClean.SetActive(false);
				DoneAction = true;
				check = false;
				this.transform.parent = mygui.transform;
				GetComponent<DrapItem>().StopMove(true);
				GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
				Char.Smile();
				Invoke ("CheckNext",2f);
			}
		}
	}
	void CheckNext(){
		if(NextItem != null){
		NextItem.Active();
		}
	}
	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.name == nameClean){
			GetComponent<Animator>().enabled = true;
			GetComponent<Animator>().SetInteger("state",2);
			effClean.SetActive(true);
			check = true;
			PlayAudioClean();
			Color c = other.GetComponent<SpriteRenderer>().color;
			other.GetComponent<SpriteRenderer>().color = new Color(c.r,c.g,c.b,c.a - 0.01f);
			// c holds the alpha read before this step's subtraction, so starting from 1.0 at 0.01
			// per physics step the object is destroyed after about 70 steps of contact.
			if(c.a <= 0.3f){
				GetComponent<Animator>().enabled = false;
				effClean.SetActive(false);
				Instantiate(effDoneStep, other.transform.position, Quaternion.identity);
				Destroy(other.gameObject);
			}
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.name == nameClean){
			GetComponent<Animator>().enabled = false;
			effClean.SetActive(false);
		}
	}
	void PlayAudioClean ()
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audioItemClean != null)
		{
			// Skipping while a clip plays keeps the per-step trigger callbacks from restarting the
			// sound.
			if (!GetComponent < AudioSource > ().isPlaying)
			{
				GetComponent < AudioSource > ().clip = audioItemClean;
				GetComponent < AudioSource > ().volume = 1f;
				GetComponent < AudioSource > ().loop = false;
				GetComponent < AudioSource > ().Play ();
			}
		}
	}
}
