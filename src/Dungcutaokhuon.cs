using UnityEngine;

/// <summary>
/// Handles the mould tool: touching Target stops dragging, fixes its local position and starts the
/// Animator in state 1. DoneAction swaps the Thot objects, plays the feedback, returns the tool and
/// one second later has grItem remove it.
/// </summary>
public class Dungcutaokhuon : MonoBehaviour {
	public Collider2D Target;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public CharControl Char;
	public GrItemManager grItem;
	public GameObject Bot_Thot_Before;
	public GameObject Bot_Thot_After;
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
			GetComponent<DrapItem>().StopMove(true);
			transform.localPosition = new Vector3(1.308f, -1.57f,0);
			// The Animator is enabled here, at the moment the action starts.
			GetComponent<Animator>().enabled = true;
			GetComponent<Animator>().SetInteger ("state", 1);
		}
	}

	public void DoneAction()
	{
		Bot_Thot_After.SetActive(true);
		Destroy(Bot_Thot_Before);
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform);
		Char.Smile();
		GetComponent<DrapItem>().SetPosDefault_MoveEff();
		// The tool returns first; it is removed one second later.
		Invoke ("CallDestroy", 1f);
	}

	void CallDestroy()
	{
		grItem.DestroyItemTaokhuon();
	}
}
