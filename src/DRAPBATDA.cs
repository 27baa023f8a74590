using UnityEngine;

public class DrapBatda : MonoBehaviour {
	public GameObject Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.Equals(Target.GetComponent<Collider2D>())){
			GetComponent<DrapItem>().StopMove(true);
			Target.GetComponent<lv8_coc1>().Run();
			GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			gameObject.SetActive(false);
		}
	}
}
