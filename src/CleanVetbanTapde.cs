/*
 * Cleans like CleanVetban and also drives a Zoom animator: pressing sets Zoom to 3 and releasing
 * sets it to 4 until the job is done. Contact with the object named nameClean fades that object
 * until it is destroyed. Update then docks the tool, plays the finish sound and effect and makes
 * the character smile. After 2 s, Zoomback docks the tool again and sets Zoom to 4, and NextItem
 * is activated 1 s after that.
 */
using UnityEngine;

public class CleanVetbanTapde : MonoBehaviour {
	public string nameClean;
	public AudioClip audioItemClean;
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public CharControl Char;
	public ActiveToPlay NextItem;
	public GameObject mygui;
	public Animator Zoom;
	public GameObject effDoneStep;
	
	bool DoneAction;
	bool check;
	void Start () {
	
	}
	void OnMouseDown(){
		if(Time.timeScale == 0){
			return;
		}
		this.transform.parent = null;
		mygui.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		// Once DoneAction is set, presses no longer change the zoom.
		if(!DoneAction){
		Zoom.SetInteger("state",3);
		}
	}
	void OnMouseUp(){
		// After the job is done, release leaves docking to Update and Zoomback.
		if(!DoneAction){
			Zoom.SetInteger("state",4);
			this.transform.parent = mygui.transform;
			GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
		}
	}
	void Update () {
		if(Time.timeScale == 0){
			return;
		}
		if(check){
			if(GameObject.Find(nameClean) == null){
				GetComponent<Animator>().enabled = false;
				DoneAction = true;
				check = false;
				this.transform.parent = mygui.transform;
				GetComponent<DrapItem>().StopMove(true);	
				GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
				soundPlay.PlayAudioFinishAction();
				effManager.CreatEff(effTransform);
				Char.Smile();
				Invoke("Zoomback",2f);
			}
		}
	}
	void Zoomback(){
		this.transform.parent = mygui.transform;
		GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
		mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
		Zoom.SetInteger("state",4);
		Invoke("ActiveNext",1f);
	}
	void ActiveNext(){
		if(NextItem != null){
			NextItem.Active();
		}
	}
	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.name == nameClean){
			check = true;
			PlayAudioClean();
			Color c = other.GetComponent<SpriteRenderer>().color;
			other.GetComponent<SpriteRenderer>().color = new Color(c.r,c.g,c.b,c.a - 0.01f);
			// Alpha is read before the 0.01 decrease, so starting from 1.0 the object is destroyed
			// after about 70 physics steps of contact.
			if(c.a <= 0.3f){
				Instantiate(effDoneStep, other.transform.position, Quaternion.identity);
				Destroy(other.gameObject);
			}
		}
	}
	void PlayAudioClean ()
	{
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audioItemClean != null)
		{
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
