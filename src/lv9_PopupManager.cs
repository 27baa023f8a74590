/*
 * Runs a narrated intro with two popups. The first clip plays on the first popup, and the second
 * popup follows once the clip length plus half a second has passed. After the second clip,
 * DonePopup2 stops the audio, cancels pending calls, enables Character, shows UIBEGIN and destroys
 * both popups.
 */
using UnityEngine;

public class lv9_PopupManager : MonoBehaviour {
	
	public GameObject[] listPopup;
	
	public AudioClip[] ListSound;
	
	public Animator PopupBeptruong;
	public Animator PopupLina1;
	
	public CharControl Character;
	
	public GameObject UIBEGIN;
	
	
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
		// With a 3-second clip, the second popup appears 3.5 seconds later. ListSound[0] must be
		// assigned even when sound is off, because its length is always read.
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
		CancelInvoke();
		PopupLina1.SetInteger("state",0);
		Character.enabled=true;
		UIBEGIN.SetActive (true);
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
