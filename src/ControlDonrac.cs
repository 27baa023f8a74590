/*
 * ShowThungracToClean tweens Thungrac into place over 1 s and opens it, and a second later calls
 * Find. Each Find call activates one random remaining item and removes it from listItem. When none
 * are left, the bin closes, tweens back out after 1.5 s, and GUILaudon is shown with a sound.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ControlDonrac : MonoBehaviour {
	public GameObject[] Items;
	public GameObject Thungrac;
	public GameObject GUILaudon;
	public AudioClip audioItemShow;

	/// <summary>
	/// Holds the items not yet activated; Start fills it from Items.
	/// </summary>
	private ArrayList listItem = new ArrayList();
	// Use this for initialization
	void Start () {
		for(int i = 0 ; i < Items.Length ; i ++){
			listItem.Add(Items[i]);
		} 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowThungracToClean(){
		PlayAudioItemShow();
		TweenParms p = new TweenParms();
		p.Prop("localScale",new Vector3(1.1f,1.1f,1f));
		p.Prop("localPosition",new Vector3(-0.154f,-0.807f,0f));
		HOTween.To(Thungrac.transform,1f,p).ApplyCallback(CallbackType.OnComplete,OpenThungrac);
	}

	void OpenThungrac(){
		Thungrac.GetComponent<Animator>().SetInteger("state",1);
		Invoke("Find",1f);
	}

	public void Find(){
		if(listItem.Count > 0){
			// Random.Range with ints excludes its maximum, so with 3 items left idx is 0, 1 or 2.
			int idx = Random.Range(0,listItem.Count);
			GameObject o = listItem[idx] as GameObject;
			o.GetComponent<ActiveToPlay>().Active();
			listItem.Remove(listItem[idx]);
		}else{
			CloseThungrac();
		}
	}
	void CloseThungrac(){
		Thungrac.GetComponent<Animator>().SetInteger("state",2);
		Invoke("BackThungrac",1.5f);
	}
	void BackThungrac(){
		TweenParms p = new TweenParms();
		p.Prop("localScale",new Vector3(1f,1f,1f));
		p.Prop("localPosition",new Vector3(2f,-0.5f,0f));
		HOTween.To(Thungrac.transform,1f,p).ApplyCallback(CallbackType.OnComplete,BackThungracDone);
	}
	void BackThungracDone(){
		PlayAudioItemShow();
		GUILaudon.SetActive(true);
	}
	void PlayAudioItemShow(){
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(audioItemShow != null){
				GetComponent<AudioSource>().clip = audioItemShow;
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().loop = false;
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
