using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Moves an item to the basin: on touching Target it tweens to PosConfix over one second, then
/// plays the effect, smiles or plays the sound, and tells the control to show the next item.
/// </summary>
public class DrapToBonrua : MonoBehaviour {
	public Collider2D Target;
	/// <summary>
	/// Guards against a second trigger starting another tween.
	/// </summary>
	private bool overlap;
	public Vector3 PosConfix;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charCtrl;
	public Lv5_Control control;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target) && !overlap)
		{
			overlap = true;
			GetComponent<DrapItem>().StopMove(false);
			MoveToTarget();
		}
	}

	void MoveToTarget()
	{
		TweenParms toTarget = new TweenParms();
		toTarget.Prop ("position", PosConfix);
		HOTween.To (this.transform,1f,toTarget);
		// The one-second delay matches the tween's length, so MoveDone runs when it arrives.
		Invoke ("MoveDone", 1f);
	}

	void MoveDone()
	{
		effManager.CreatEff(this.transform);
		// The int overload excludes the upper bound, so i is 0 or 1, an even chance of each
		// reaction.
		int i = Random.Range(0, 2);
		if(i == 0)
		{
			charCtrl.Smile();
		}else
		{
			soundplay.PlayAudioFinishAction();
		}
		control.FindToShow();
		// Only this component is removed; the item stays where it landed.
		Destroy(GetComponent<DrapToBonrua>());
	}
}
