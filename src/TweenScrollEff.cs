using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TweenScrollEff : MonoBehaviour {

	public Transform Target;
	public float TimeSroll;

	// Use this for initialization
	void Start () {
		Scroll ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Scroll () {
		TweenParms parms = new TweenParms ();
		parms.Ease (EaseType.EaseOutBounce);
		parms.Prop ("position", Target.position);
		HOTween.To(this.transform, TimeSroll,parms);
	}
}
