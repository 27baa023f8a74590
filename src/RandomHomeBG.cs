/*
 * Loops gentle idle animations with HOTween. It waits 2 to 4 seconds, then picks either a 1.1
 * scale pulse or a 0.15 hop followed by a squash, and each chain ends by scheduling the next wait.
 */
using UnityEngine;
using Holoville.HOTween;
public class RandomHomeBG : MonoBehaviour {
	Vector3 PosDefault;
	public AudioClip audioJump;
	// Use this for initialization
	void Start () {
		PosDefault = transform.position;
		RandomTimeEffectNext ();
	}

	public void PlayAudio()
	{
		// The jump sound plays only when the saved IsSound value is 0, including when the key was
		// never set.
		if (PlayerPrefs.GetInt ("IsSound") != 0) {
			return;
		}
		if (audioJump != null) {
			GetComponent<AudioSource>().clip=audioJump;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}

	


	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called from Start and at the end of each chain, which keeps one effect following another.
	/// </summary>
	void RandomTimeEffectNext()
	{
		Invoke ("RandomEffect", UnityEngine.Random.Range (2f, 4f));
	}

	void RandomEffect()
	{
		// Range(1, 3) yields only 1 or 2, matching the two effects.
		int tmp = UnityEngine.Random.Range (1, 3);
		if (tmp == 1) {
			Effect1();
		}
		else if (tmp == 2) {
			Effect2();
		}
	}

	
	public void Effect1()
	{
		TweenParms parms = new TweenParms ();
		parms.Prop("localScale",new Vector3(1.1f,1.1f,1f));
		HOTween.To (this.transform, .5f, parms).ApplyCallback (CallbackType.OnComplete, RestoreEffect1);
	}
	public void RestoreEffect1()
	{
		TweenParms parms = new TweenParms ();
		parms.Prop("localScale",new Vector3(1f,1f,1f));
		HOTween.To (this.transform, .5f, parms).ApplyCallback (CallbackType.OnComplete, RandomTimeEffectNext);
	}


	public void Effect2()
	{
		PlayAudio ();
		TweenParms parms = new TweenParms ();
		parms.Prop("position",PosDefault+new Vector3(0,.15f,0));		
		HOTween.To(this.transform,0.6f,parms).ApplyCallback(CallbackType.OnComplete,RestoreEffect2);
	}
	public void RestoreEffect2()
	{
		TweenParms parms = new TweenParms ();
		parms.Prop("position",PosDefault);			
		HOTween.To(this.transform,0.5f,parms).ApplyCallback(CallbackType.OnComplete,RestoreEffect2_2);
	}
	public void RestoreEffect2_2()
	{		
		TweenParms parms = new TweenParms ();
		// On landing, the object squashes to 90 percent height and then returns to full size
		// before the next wait is scheduled.
		parms.Prop("localScale",new Vector3(1f,0.9f,1f));
		HOTween.To(this.transform,.3f,parms).ApplyCallback(CallbackType.OnComplete,RestoreEffect2_3);		
	}
	public void RestoreEffect2_3()
	{		
		TweenParms parms = new TweenParms ();
		parms.Prop("localScale",new Vector3(1f,1f,1f));
		HOTween.To(this.transform,.3f,parms).ApplyCallback(CallbackType.OnComplete,RandomTimeEffectNext);
	}

}
