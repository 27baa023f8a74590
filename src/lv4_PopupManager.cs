/*
 * Drives the intro popups. Start shows the first, and each PlayAudioIntro method sets a speaker
 * animation and voice clip, then Invokes the next step after the clip's length plus half a second.
 * Popup 1 leads to popup 2, whose end enables character control and starts the first item.
 * ShowPopUp3 is public, and its sequence ends by enabling phoido.
 */
using UnityEngine;

public class lv4_PopupManager : MonoBehaviour {

	// Use this for initialization
	public GameObject[] listPopup;
	public AudioClip[] ListSound; 
	public Animator PopupBeptruong;
	public Animator PopupLina1;
	public Animator PopupLina2;
	public CharControl charcontrolEnable;
	public ActiveToPlay ItemBegin;
	public ControlPhoido phoido;
	void Start () 
	{
		ShowPopUp1 ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void ShowPopUp1()
	{
		listPopup [0].SetActive (true);
	}
	void PlayAudioIntro_1()
	{
		PopupBeptruong.SetInteger ("state", 1);
		PlayAudio(ListSound[0]);
		// The delay uses the clip length even when sound is muted, so popups advance on the same
		// schedule either way.
		Invoke("ShowPopUp2",ListSound[0].length+0.5f);
	}
	
	void ShowPopUp2()
	{
		PopupBeptruong.SetInteger ("state", 0);
		Destroy (listPopup[0].gameObject);
		listPopup [1].SetActive (true);
	}
	void PlayAudioIntro_2()
	{
		PopupLina1.SetInteger ("state", 1);
		PlayAudio(ListSound[1]);
		Invoke("DonePopup2",ListSound[1].length+0.5f);
	}

	void DonePopup2()
	{
		GetComponent<AudioSource>().Stop();
		// If this runs before its scheduled time, CancelInvoke drops the pending call so it does
		// not run a second time.
		CancelInvoke ();
		PopupLina1.SetInteger ("state", 0);
		charcontrolEnable.enabled = true;
		ItemBegin.Active ();
		// Destroyed Unity objects compare equal to null, so these checks skip popups already
		// removed, such as listPopup[0] after ShowPopUp2.
		if(listPopup[0]!=null)
		{
			Destroy (listPopup[0].gameObject);
		}
		if(listPopup[1]!=null)
		{
			Destroy (listPopup[1].gameObject);
		}
	}

	public void ShowPopUp3()
	{
		listPopup [2].SetActive (true);
	}

	void PlayAudioIntro_3()
	{
		PopupLina2.SetInteger ("state", 1);
		PlayAudio(ListSound[2]);

		Invoke("DonePopup3",ListSound[2].length+0.5f);
	}
	void DonePopup3()
	{
		GetComponent<AudioSource>().Stop();
		// Same guard as in DonePopup2: cancels the pending call in case this step was triggered
		// early.
		CancelInvoke ();
		PopupLina2.SetInteger ("state", 0);
		phoido.enabled = true;
		Destroy (listPopup[2]);
	}
	void PlayAudio(AudioClip a)
	{
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			a!=null)
		{
			GetComponent<AudioSource>().clip = a;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		}
	}

}
