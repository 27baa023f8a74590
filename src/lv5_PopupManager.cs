/*
 * Runs a narrated intro with two popups. Start shows the first popup. PlayAudioIntro_1 animates it
 * and plays the first clip, then swaps to the second popup once the clip length plus half a second
 * has passed. PlayAudioIntro_2 does the same for the second popup and ends in DonePopup2, which
 * enables the character, activates the first item and destroys both popups.
 */
using UnityEngine;

public class lv5_PopupManager : MonoBehaviour {

	public GameObject[] listPopup;

	public AudioClip[] ListSound;

	public Animator PopupBeptruong;
	public Animator PopupLina1;

	public CharControl charcontrolEnable;
	public ActiveToPlay ItemBegin;


	// Use this for initialization
	void Start () {
		
		ShowPopUp1 ();	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void ShowPopUp1()
	{
		listPopup [0].SetActive (true);
		
	}
	void PlayAudioIntro_1()
	{
		PopupBeptruong.SetInteger("state",1);
		PlayAudio (ListSound[0]);
		Invoke("ShowPopUp2",ListSound[0].length+0.5f);
	}
	void ShowPopUp2()
	{
		PopupBeptruong.SetInteger("state",0);	
		Destroy (listPopup [0].gameObject);		
		listPopup [1].SetActive (true);
	}
	void PlayAudioIntro_2()
	{		
		PopupLina1.SetInteger("state",1);
		PlayAudio (ListSound[1]);
		Invoke("DonePopup2",ListSound[1].length+0.5f);		
	}
	void DonePopup2()
	{
		this.GetComponent<AudioSource>().Stop();
		// Cancels every pending Invoke on this component, so a scheduled ShowPopUp2 or DonePopup2
		// cannot run after the popups are gone.
		CancelInvoke();
		PopupLina1.SetInteger("state",0);
		charcontrolEnable.enabled=true;
		ItemBegin.Active ();
		// Needed because ShowPopUp2 may already have destroyed the first popup.
		if(listPopup [0]!=null)
			Destroy (listPopup [0].gameObject);
		if(listPopup [1]!=null)
			Destroy (listPopup [1].gameObject);
	}
	void PlayAudio(AudioClip a){
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();			
		} 
	}
}
