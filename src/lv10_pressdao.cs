/*
 * An unpaused click hides the help hint, disables this object's collider and animator, and plays
 * the touch sound when a BG object exists. It then starts the cut on the controller and hides
 * itself, so it fires only once.
 */
using UnityEngine;

public class lv10_pressdao : MonoBehaviour {
	public GameObject myHelp;
	public lv10_Chuanbinguyenlieu  ChuanbinguyenlieuCtrl;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown()
	{
		if(Time.timeScale==0)
		{
			return;
		}
		myHelp.SetActive (false);
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Animator>().enabled = false;
		if(GameObject.Find("BG")!=null)
		{
			GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
		}
		ChuanbinguyenlieuCtrl.Run ();
		gameObject.SetActive (false);
	}
}
