/*
 * When this dragged item first touches its Target, it snaps onto it and gives its sprite to the
 * target. It then plays one of two random feedback variants and asks the manager to reveal the
 * next item.
 */
using UnityEngine;

public class TrangtriCoc : MonoBehaviour {
	public Collider2D Target;
	public SoundEffect soundplay;
	public EffDoneAction effManager; 
	public CharControl charcontrol;
	public TrangtriCocManager Manager;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target))
		{
			GetComponent<DrapItem> ().StopMove (false);
			transform.position = Target.transform.position;
			Target.GetComponent<SpriteRenderer> ().sprite = this.gameObject.GetComponent<SpriteRenderer> ().sprite;
			GetComponent<Renderer>().sortingOrder = 2;
			// The integer Random.Range excludes its upper bound, so ran is 0 or 1 with about even
			// odds.
			int ran = Random.Range (0, 2);
			if (ran == 0) 
			{
				soundplay.PlayAudioFinishAction ();
				effManager.CreatEff (transform);
			} 
			else 
			{
				charcontrol.Smile ();
				effManager.CreatEff (transform);
			}
			Manager.GetItem ();
		}
	}
}
