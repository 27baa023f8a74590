/*
 * Slides this object with HOTween over TimeMove seconds, either to posNew or back to the local
 * position it had on wake. Each move can destroy the object once the tween completes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


[RequireComponent (typeof (AudioSource))]
public class TweenManager : MonoBehaviour {
	public Vector3 posNew;

	private Vector3 posDf;
	public float TimeMove;
	public EaseType easeType;

	bool destroy;


	void Awake(){
		// Captured in Awake, before any move, so posDf is the position the object was placed at.
		posDf = transform.localPosition;
	}

	// Use this for initialization
	void Start () {
		 

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MoveToNewPosition (bool des) {
		// Stored per call, so the latest call's flag decides what Kill does when a tween
		// completes.
		destroy = des;
			TweenParms parms = new TweenParms ();
			parms.Prop ("localPosition", posNew);
			parms.Ease (easeType);
		HOTween.To(this.transform, TimeMove,parms).ApplyCallback(CallbackType.OnComplete,Kill);
	}

	public void MoveBackPositionDefault (bool des) {
		destroy = des;
		TweenParms parms = new TweenParms ();
		// No ease is set here, unlike the outbound move, which uses easeType.
		parms.Prop ("localPosition", posDf);
		HOTween.To(this.transform, TimeMove,parms).ApplyCallback(CallbackType.OnComplete,Kill);
	}

	void Kill () {
		if (destroy == true) {
			Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// Jumps straight back without a tween or any destroy.
	/// </summary>
	public void SetPositionDefault () {
		transform.localPosition = posDf;
	}
}
