/*
 * Press feedback for a button. A press plays an optional click, hides myHelp, and tweens the scale
 * down to 0.8 and back, or up to 1.1, then sends MessageCallback to OJCallback. With PressInUI
 * false the press fires on OnMouseUpAsButton. With PressInUI true it fires on mouse up only if the
 * touch began inside the optional x/y bounds and moved no more than 0.4 world units, so drags are
 * ignored. IsPress blocks repeat presses until the tween chain ends.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


[RequireComponent (typeof (AudioSource))]
public class TweenPress : MonoBehaviour {

	public bool PressInUI;
	public bool EnableCallback;
	public bool DisableCollider;
	public bool DisableAnimator;
	public enum ScaleType {ScaleIn_Out, SCaleOut};
	public ScaleType scaleType;
	public GameObject OJCallback;
	public string MessageCallback;
	public float timeEff;
	bool IsPress;
	public bool PlaySoundClick;
	public AudioClip audioclick;
	public GameObject myHelp;
	public Transform Min_x;
	public Transform Max_x;
	public Transform Min_Y;
	public Transform Max_Y;
	public bool CheckTouchByX;
	public bool CheckTouchByY;

	Vector3 BeginTouch;
	Vector3 EndTouch;
	// Use this for initialization
	void Start () {

	}
	


	void OnMouseUpAsButton () {
		if(Time.timeScale == 0){
			return;
		}
		if(GetComponent<TweenPress>().enabled == false){
			return;
		}
		if (DisableAnimator == true) {
			// Stops the Animator from overriding the scale tween and resets the scale to 1 so the
			// tween starts from rest.
			GetComponent<Animator> ().enabled = false;
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if (PressInUI == false) {
			Press ();
		}
	}

	void OnMouseDown () {
		if(Time.timeScale == 0){
			return;
		}
		if (DisableAnimator == true) {
			GetComponent<Animator> ().enabled = false;
			transform.rotation = Quaternion.Euler(Vector3.zero);
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if (PressInUI == true) {
			// Records the start point in world space so OnMouseUp can measure how far the touch
			// moved.
			BeginTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}

	void OnMouseUp () {
		if(Time.timeScale == 0){
			return;
		}
		if(GetComponent<TweenPress>().enabled == false){
			return;
		}
		if (PressInUI == true) {
			
			// Only the start point is checked against the bounds. The Min/Max transforms must be
			// assigned when their check is on.
			if (CheckTouchByX) {
				if (BeginTouch.x < Min_x.position.x) {
					return;
				}
				if (BeginTouch.x > Max_x.position.x) {
					return;
				}
			}

			if (CheckTouchByY) {
				if (BeginTouch.y < Min_Y.position.y) {
					return;
				}
				if (BeginTouch.y > Max_Y.position.y) {
					return;
				}
			}
			
			EndTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float val = Vector3.Distance (BeginTouch, EndTouch);

			// Example: a start at (0,0) and a release at (0.3,0.2) are about 0.36 apart, within
			// 0.4, so it counts as a tap. A release at (0.5,0) counts as a drag and is ignored.
			if (Mathf.Abs (val) <= 0.4f) {
				Press ();
			}
		}
	}

	void FinishTweenPress () {
		IsPress = false;
	}

	public void PlayAudio () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			// Won't restart the click while this source is already playing.
			if (audioclick != null && GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().clip = audioclick;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void Press () {


		if(DisableCollider == true){
			// This runs before the IsPress check, so even a blocked repeat press turns the
			// collider off, which requires a Collider2D.
			GetComponent<Collider2D> ().enabled = false;
		}

		// IsPress stays true from here until CallBack runs at the end of the tween chain.
		if (IsPress == false) {
			if (PlaySoundClick == true) {
				PlayAudio ();
			}
			IsPress = true;
			if (myHelp != null) {
				myHelp.SetActive (false);
			}
			if (scaleType == ScaleType.ScaleIn_Out) {
				TweenParms parms1 = new TweenParms ();
				parms1.Prop ("localScale", new Vector3 (0.8f, 0.8f, 1f));
				// Each phase takes timeEff seconds, so ScaleIn_Out shrinks and grows back over
				// 2×timeEff before the callback.
				HOTween.To (this.transform, timeEff, parms1).ApplyCallback (CallbackType.OnComplete, PressUp);
			} else if (scaleType == ScaleType.SCaleOut) {
				TweenParms parms1 = new TweenParms ();
				parms1.Prop ("localScale", new Vector3 (1.1f, 1.1f, 1f));
				HOTween.To (this.transform, timeEff, parms1).ApplyCallback (CallbackType.OnComplete, PressUp);
			}
		}
	}

	void PressUp () {
		if (scaleType == ScaleType.ScaleIn_Out) {
			TweenParms parms1 = new TweenParms ();
			parms1.Prop ("localScale", new Vector3 (1f, 1f, 1f));
			HOTween.To (this.transform, timeEff, parms1).ApplyCallback (CallbackType.OnComplete, CallBack);
		} else if (scaleType == ScaleType.SCaleOut) {
			// SCaleOut never scales back down. It waits timeEff more and then calls CallBack,
			// leaving the object at 1.1.
			Invoke("CallBack",timeEff);
		}

	}

	void CallBack () {
		FinishTweenPress ();
		if (EnableCallback == true) {
			// OJCallback must be set when EnableCallback is on, and a receiver without the method
			// is allowed by DontRequireReceiver.
			OJCallback.SendMessage (MessageCallback, SendMessageOptions.DontRequireReceiver);
		}
	}



}
