using UnityEngine;

public class lv10_PressChao : MonoBehaviour {
	public GameObject MyFood;
	public GameObject ChaoAni;
	public GameObject MyHelp;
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
		MyFood.SetActive (false);
		ChaoAni.SetActive (true);
		GetComponent<Collider2D> ().enabled = false;
		GetComponent<Animator> ().enabled = false;
		MyHelp.SetActive (false);
		gameObject.SetActive (false);
	}
}
