/*
 * When dragged onto the Target collider, it stops the drag, shows DautaytrongCoc, makes the
 * character smile and spawns an effect at Target. It then calls itemmanager.Call_ShowGrTraicay2
 * and destroys itself.
 */
using UnityEngine;

public class DrapDautay : MonoBehaviour {
	public Collider2D Target;
	public GameObject DautaytrongCoc;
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
	void OnTriggerEnter2D(Collider2D other){
		if(other.Equals(Target)){
			GetComponent<DrapItem>().StopMove(true);
			DautaytrongCoc.SetActive(true);
			charcontrol.Smile();
			effmanager.CreatEff(Target.transform);
			itemmanager.Call_ShowGrTraicay2();
			Destroy(gameObject);
		}
	}
}
