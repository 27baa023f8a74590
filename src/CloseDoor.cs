/*
 * Handles a single tap: it plays BG's touch sound when BG exists and disables its own collider so
 * it fires once. It then hides myHelp, calls maygiatCtrl.CloseDoor, plays the finish sound and
 * effect, and tells control to activate Vannuoc.
 */
using UnityEngine;

public class CloseDoor : MonoBehaviour {
	public GameObject myHelp;
	public Maygiat maygiatCtrl;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public Lv4_ControlActive control;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(Time.timeScale == 0){
			return;
		}
		if(GameObject.Find("BG") != null){
			GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
		}
		GetComponent<Collider2D>().enabled = false;
		myHelp.SetActive(false);
		maygiatCtrl.CloseDoor();
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform.transform);
		control.Call_ActiveVannuoc();
	}
}
