/*
 * Carries a trash item in two tweened legs. Dropping it on HandTarget puts it in the character's
 * hand, and after the half-second tween plus a half-second wait, Char_Donrac walks to the bin.
 * MoveToRecyclebin then tweens it into RecyclebinTarget over one second, and on completion plays
 * the sound and effect and sends the character back.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapItemRac : MonoBehaviour {
	public Vector3 PositonInHand;
	public Vector3 PositonInRecyclebin;
	public Collider2D HandTarget;
	public Transform RecyclebinTarget;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public CharControl Char;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(HandTarget))
		{
			Char.Holding();
			GetComponent<DrapItem>().StopMove(true);
			// The parent is set before the tween, so PositonInHand is measured in the hand's local
			// space.
			transform.parent = HandTarget.transform;
			GetComponent<Renderer>().sortingLayerName = "Item";
			GetComponent<Renderer>().sortingOrder = 10;
			TweenParms ToHandTween = new TweenParms();
			ToHandTween.Prop("localScale",new Vector3(1.3f, 1.3f, 1));
			ToHandTween.Prop ("localPosition", PositonInHand);
			HOTween.To (this.transform,0.5f,ToHandTween).ApplyCallback(CallbackType.OnComplete,MoveToHandDone);
		}
	}

	/// <summary>
	/// Adds a half-second pause after the tween before the character starts walking.
	/// </summary>
	void MoveToHandDone()
	{
		Invoke ("CallCharMove", 0.5f);
	}

	void CallCharMove()
	{
		Char.GetComponent<Char_Donrac>().MoveToDonrac();
	}

	public void MoveToRecyclebin()
	{
		// Reparenting first makes PositonInRecyclebin local to the bin, and the 0.6 scale is
		// relative to it.
		transform.parent = RecyclebinTarget;
		GetComponent<Renderer>().sortingLayerName = "Default";
		GetComponent<Renderer>().sortingOrder = 2;
		TweenParms MoveToRecycleBin = new TweenParms();
		MoveToRecycleBin.Prop("localScale",new Vector3(0.6f, 0.6f, 1));
		MoveToRecycleBin.Prop ("localPosition", PositonInRecyclebin);
		HOTween.To (this.transform,1f,MoveToRecycleBin).ApplyCallback(CallbackType.OnComplete,MoveToRecyclebinDone);
	}

	void MoveToRecyclebinDone()
	{
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(transform);
		Char.GetComponent<Char_Donrac>().CallMoveBack();
	}
}
