/*
 * Handles a single tap: it plays BG's touch sound when BG exists, stops its Animator, hides myHelp
 * and disables its collider. It then calls Run on Fruit's GotTraicay2 and deactivates itself, so
 * it acts only once.
 */
using UnityEngine;

public class CutFruit : MonoBehaviour {
	public GameObject Fruit;
	public GameObject myHelp;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(Time.timeScale == 0){
			return;
		}
		if(GameObject.Find("BG") != null){
			GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
		}
		GetComponent<Animator>().enabled = false;
		myHelp.SetActive(false);
		GetComponent<Collider2D>().enabled = false;
		Fruit.GetComponent<GotTraicay2>().Run();
		gameObject.SetActive(false);
	}
}
