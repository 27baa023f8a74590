/*
 * Cleans through trigger contact alone: overlap with the object named nameClean shows Toceff and
 * fades that object until it is destroyed at alpha 0.3 or below. Update then sends Parent's
 * Maysay_CheckShowGui back to its GUI, plays the finish sound and effect and makes the character
 * smile. Two seconds later it shows the GUI and sets Zoom to 2, and it activates NextItem 1 s
 * after that.
 */
using UnityEngine;

public class CleanWater : MonoBehaviour {
	public string nameClean;
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public CharControl Char;
	public GameObject Parent;
	public Animator Zoom;
	public ActiveToPlay NextItem;
	public GameObject Toceff;
	
	public bool DoneAction;
	bool check;
	void Start () {
	
	}
	
	void Update () {
		if(Time.timeScale == 0){
			return;
		}
		if(check){
			if(GameObject.Find(nameClean) == null){
				Toceff.SetActive(false);
				DoneAction = true;
				check = false;
				soundPlay.PlayAudioFinishAction();
				effManager.CreatEff(effTransform);
				Parent.GetComponent<Maysay_CheckShowGui>().BackOnGui();
				Char.Smile();
				Invoke("Zoomback",2f);
			}
		}	
	}
	void Zoomback(){
		Parent.GetComponent<Maysay_CheckShowGui>().ShowGui();
		Zoom.SetInteger("state",2);
		Invoke("Call_NextItem",1f);
	}
	void Call_NextItem(){
		NextItem.Active();
	}
	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.name == nameClean){
			Toceff.SetActive(true);
			check = true;
			Color c = other.GetComponent<SpriteRenderer>().color;
			other.GetComponent<SpriteRenderer>().color = new Color(c.r,c.g,c.b,c.a - 0.01f);
			if(c.a <= 0.3f){
				Destroy(other.gameObject);
			}
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.name == nameClean){
			Toceff.SetActive(false);
		}
	}
}
