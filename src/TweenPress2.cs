/*
 * A click or a call to Press shrinks the object to 0.8 scale over timeEff and grows it back over
 * another timeEff. It then clears IsPress and, if EnableCallback is set, sends MessageCallback to
 * OJCallback; any press made before then is ignored.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TweenPress2 : MonoBehaviour {
	public bool EnableCallback;
	public GameObject OJCallback;
	public string MessageCallback;
	public float timeEff;
	private bool IsPress;

	public bool DisableAnimator;
	void OnMouseUpAsButton(){
		Press();
	}
	void FinishTweenPress(){
		IsPress = false;
	}
	public void Press(){
		if(!IsPress){
			if(DisableAnimator){
				GetComponent<Animator>().enabled = false;
				transform.localScale = new Vector3(1,1,1);
				transform.localRotation = Quaternion.Euler(Vector3.zero);
			}
			IsPress = true;
			TweenParms p = new TweenParms();
			// false makes the target scale absolute rather than relative to the current scale.
			p.Prop("localScale",new Vector3(0.8f,0.8f,1f),false);
			HOTween.To(transform,timeEff,p);
			// With timeEff 0.2, the shrink ends at 0.2 s and the callback fires at 0.4 s.
			Invoke ("PressUp",timeEff);
		}
	}
	void PressUp(){
		TweenParms p = new TweenParms();
		p.Prop("localScale",new Vector3(1f,1f,1f),false);
		HOTween.To(gameObject.transform,timeEff,p);
		Invoke("CallBack",timeEff);
	}
	void CallBack(){
		FinishTweenPress();
		if(EnableCallback){
			OJCallback.SendMessage(MessageCallback , SendMessageOptions.DontRequireReceiver);
		}
	}
}
