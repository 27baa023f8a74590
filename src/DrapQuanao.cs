using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Puts clothes in the washer: on touching Target it tweens to Target's world position at 0.7 scale
/// over one second, then shows the dress, plays the effect, smiles, opens the door and destroys
/// itself.
/// </summary>
public class DrapQuanao : MonoBehaviour {
	public Collider2D Target;
	public Maygiat maygiatCtr;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public CharControl charctrl;
	public Lv4_ControlActive control;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target))
		{
			GetComponent<DrapItem>().StopMove(false);
			MoveToTarget();
		}
	}

	void MoveToTarget()
	{
		TweenParms toTarget = new TweenParms();
		// The target position is read when the tween starts, so later moves of Target aren't
		// followed.
		toTarget.Prop ("position", Target.transform.position);
		toTarget.Prop("localScale", new Vector3(0.7f, 0.7f, 1) );
		HOTween.To (this.transform,1f,toTarget).ApplyCallback(CallbackType.OnComplete,MoveToTargetDone);
	}

	void MoveToTargetDone()
	{
		GetComponent<DrapItem>().StopMove(false);
		maygiatCtr.ShowDressInRoot();
		effManager.CreatEff(this.Target.transform);
		charctrl.Smile();
		control.Call_ActiveDoorOpen();
		Destroy(gameObject);
	}
}
