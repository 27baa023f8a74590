using UnityEngine;

/// <summary>
/// Hangs up washed clothes: touching Target snaps the item to Target's world position, plays the
/// effect and a smile, and two seconds later tells the control to activate the dress.
/// </summary>
public class DrapquanaoDone : MonoBehaviour {
	public Collider2D Target;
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
			// Unparented first so the world position that follows stays put.
			transform.parent = null;
			GetComponent<Renderer>().sortingOrder = 1;
			GetComponent<DrapItem>().StopMove(true);
			transform.position = Target.transform.position;
			effManager.CreatEff(this.Target.transform);
			charctrl.Smile();
			Invoke ("Next", 2f);
		}
	}

	void Next()
	{
		control.Call_ActiveDress();
	}
}
