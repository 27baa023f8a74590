/*
 * Ends a screen by showing the checklist popup when one is assigned, and otherwise the finish
 * popup at once. ShowPopupFinish hides btNext, plays the finish sound through the SoundEffect on
 * BGScreen and swaps the checklist for the finish popup; Call_ShowPopupFinish runs it after one
 * second.
 */
using UnityEngine;

public class FinishScreen : MonoBehaviour {
	public GameObject btNext;
	public GameObject PopupChecklist;
	public GameObject PopupFinish;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Finish()
	{
		if(PopupChecklist != null)
		{
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioShowChecklist();
			PopupChecklist.SetActive(true);
		}else{
			ShowPopupFinish();
		}

	}
	void Call_ShowPopupFinish()
	{
		print("Call_ShowPopupFinish");
		Invoke("ShowPopupFinish",1.0f);

	}
	void ShowPopupFinish()
	{
		if(btNext != null)
			btNext.gameObject.SetActive(false);
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishScreen();
		if(PopupFinish != null)
			PopupFinish.SetActive(true);
		if(PopupChecklist != null)
			PopupChecklist.SetActive(false);
	}
}
