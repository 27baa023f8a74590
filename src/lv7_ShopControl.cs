/*
 * Hands out shopping items one at a time. GetItemToUse takes the next item from think, activates
 * it and places HelpBegin beside it. CheckNext shows the done effect for the item just used and
 * finishes the screen after eight items.
 */
using UnityEngine;


public class lv7_ShopControl : MonoBehaviour {
	public lv7_ThinkControl think;
	public lv7_CameraMove camControl;
	public GameObject HelpBegin;
	public GameObject[] DoneEff;
	public FinishScreen finishsc;
	int countUse;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void CheckNext(){
		DoneEff [countUse - 1].SetActive (true);
		// After items 2, 4 and 6 the camera moves, and the next item waits 3 seconds, covering the
		// 2-second tween. Otherwise it waits 1 second.
		if (countUse < 8) {
			if(countUse%2==0)
			{
				camControl.Move();
				Invoke("GetItemToUse",3f);
			
			}else
			{
				Invoke("GetItemToUse",1f);				
			}
		}else
		{
			finishsc.Finish();
		}
	}
	void GetItemToUse(){
		countUse++;
		GameObject item = think.GetItem (); 
		item.GetComponent<ActiveToPlay> ().Active ();
		HelpBegin.transform.position = item.transform.position+new Vector3(0.3f,0.3f,0);
		HelpBegin.SetActive (true);
	}
}
