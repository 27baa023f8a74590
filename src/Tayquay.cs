using UnityEngine;

public class Tayquay : MonoBehaviour {
	public GameObject myHelp;
	public lv8_Maysaysinhto maysay;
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
		if(GameObject.Find("BG")!=null)
		{
			GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
		}
		myHelp.SetActive (false);
		GetComponent<Collider2D> ().enabled = false;
		maysay.Run ();
	}
}
