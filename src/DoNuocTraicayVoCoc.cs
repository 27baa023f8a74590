using UnityEngine;

public class DoNuocTraicayVoCoc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "CocKemTarget"){
			GetComponent<DrapItem>().StopMove(true);
			other.GetComponent<CocKem>().Run();
			Destroy(gameObject);
		}
	}
}
