/*
 * Activates Items one at a time in random order, beginning in Start. Once none remain, Find hands
 * over to the ControlDonrac on the same GameObject, whose own Find runs only after its 1 s tween
 * and 1 s delay.
 */
using UnityEngine;
using System.Collections;

public class ControlXepdo : MonoBehaviour {
	public GameObject[] Items;
	
	private ArrayList listItem = new ArrayList();
	// Use this for initialization
	void Start () {
		for(int i = 0 ; i < Items.Length ; i ++){
			listItem.Add(Items[i]);
		} 
		Find();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Find(){
		if(listItem.Count > 0){
			int idx = Random.Range(0,listItem.Count);
			GameObject o = listItem[idx] as GameObject;
			o.GetComponent<ActiveToPlay>().Active();
			listItem.Remove(listItem[idx]);
		}else{
			GetComponent<ControlDonrac>().ShowThungracToClean();
		}
	}
}
