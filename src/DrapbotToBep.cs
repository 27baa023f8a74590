using UnityEngine;

/// <summary>
/// Touching Target finishes the cooking step: it shows BanhInBep, plays the sound and effect, makes
/// the character smile, has grItem remove the Thot item and destroys this object.
/// </summary>
public class DrapbotToBep : MonoBehaviour {
	public Collider2D Target;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public CharControl Char;
	public GrItemManager grItem;
	public GameObject BanhInBep;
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
			DoneAction();
		}
	}

	/// <summary>
	/// Public so it can also run without the trigger.
	/// </summary>
	public void DoneAction()
	{
		BanhInBep.SetActive(true);
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform);
		Char.Smile();
		grItem.DestroyItemThot();
		Destroy(gameObject);
	}
}
