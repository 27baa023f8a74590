/*
 * ShowCoc sets animator state 1 and activates Tayquay one second later. Run loops the run sound
 * and sets state 2. DoneAction stops the sound, spawns the effect on Coc, makes the character
 * smile and asks itemManager to show MaysayDone.
 */
using UnityEngine;


public class lv8_Maysaysinhto : MonoBehaviour {
	public GameObject Coc;
	public GameObject Tayquay;
	public EffDoneAction effManager;
	public CharControl charcontrol;
	public AudioClip audiorun;
	public lv8_ItemManager itemManager;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowCoc(){
		GetComponent<Animator>().SetInteger("state",1);
		Invoke ("ActiveTayquay", 1f);
	}
	void ActiveTayquay(){
		Tayquay.GetComponent<ActiveToPlay> ().Active ();
	}
	public void Run(){		
		PlayAudio (audiorun);
		GetComponent<Animator>().SetInteger("state",2);
	}
	public void DoneAction(){
		this.GetComponent<AudioSource>().Stop();
		effManager.CreatEff (Coc.transform);
		charcontrol.Smile ();
		itemManager.Call_ShowMaysayDone ();
	}
	void PlayAudio(AudioClip a){
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			// This clip loops, unlike the other sounds in these scripts, so DoneAction has to stop
			// it.
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().Play();			
		} 
	}
}
