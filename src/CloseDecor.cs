/*
 * Close1 and Close2 each tween one decor object back to its default position. After 1.2 s, they
 * change the camera screen only if both decor fields compare equal to null, which for Unity
 * objects includes destroyed ones.
 */
using UnityEngine;

public class CloseDecor : MonoBehaviour {
	public GameObject decor1;
	public GameObject decor2;
	public lv8_CamMove cammove;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Close1(){
		decor1.GetComponent<TweenManager>().MoveBackPositionDefault(true);
		Invoke("NextGrScore",1.2f);
	}
	void Close2(){
		decor2.GetComponent<TweenManager>().MoveBackPositionDefault(true);
		Invoke("NextGrScore",1.2f);
	}
	void NextGrScore(){
		if(decor1 == null && decor2 == null){
			cammove.Call_ChangeScreen();
		}
	}
}
