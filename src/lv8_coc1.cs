/*
 * Run starts animator state 1. Done brings Batda back, schedules the first fruit group, and plays
 * the finish sound and effect. It then shows Coc2, makes the character smile and destroys this
 * object.
 */
using UnityEngine;

public class lv8_coc1 : MonoBehaviour {
	public GameObject Batda;
	public GameObject Coc2;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charcontrol;
	public lv8_ItemManager itemManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Run(){
		GetComponent<Animator> ().SetInteger ("state", 1);
	}
	public void Done(){
		Batda.SetActive (true);
		itemManager.Call_ShowGrTraicay1 ();
		soundplay.PlayAudioFinishAction ();
		effManager.CreatEff (this.transform);
		Coc2.SetActive (true);
		charcontrol.Smile ();
		Destroy (this.gameObject);
	}
}
