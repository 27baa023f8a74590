/*
 * Five seconds after Start, DoneNuongbanh plays the finish sound and effect, makes the character
 * smile and calls grItem.ShowItemDia. Dropping this item onto Target stops the drag and runs
 * DoneAction. DoneAction shows BanhInDia, plays the same feedback at Target, calls grItem's
 * Call_MoveDiaToCenter and DestroyItemBep, and destroys this object.
 */
using UnityEngine;

public class DrapBanhInBep : MonoBehaviour {
	public Collider2D Target;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public CharControl Char;
    public GrItemManager grItem;
    public GameObject BanhInDia;
	// Use this for initialization
	void Start () {
		Invoke("DoneNuongbanh",5F);
	}
	void DoneNuongbanh(){
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(transform);
		Char.Smile();
		grItem.ShowItemDia();
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.Equals (Target)) {
			GetComponent<DrapItem>().StopMove(true);
			DoneAction ();
		}
	}
	public void DoneAction(){
		BanhInDia.SetActive(true);
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(Target.transform);
		Char.Smile();
		grItem.Call_MoveDiaToCenter();
		grItem.DestroyItemBep();
		Destroy(gameObject);
	}
}
