/*
 * When this fruit touches Target it stops dragging, shows FruitDone, makes the character smile,
 * plays the effect at Target and asks the item manager to show the next group.
 */
using UnityEngine;

public class DrapFruit3 : MonoBehaviour {
	public Collider2D Target;
	public GameObject FruitDone; 
	public SoundEffect soundplay;
	public EffDoneAction effmanager;
	public CharControl charcontrol;
	public lv8_ItemManager itemmanager;
	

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
			FruitDone.SetActive(true);
			charcontrol.Smile();
			effmanager.CreatEff(Target.transform);
			// The fruit scripts differ only in this call; this one leads on to
			// Call_ShowGrTraicay4.
			itemmanager.Call_ShowGrTraicay4();
			Destroy(gameObject);
		}
	}
}
