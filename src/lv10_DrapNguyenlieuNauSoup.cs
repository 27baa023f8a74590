/*
 * When dragged onto Target, stops dragging, activates its action, resets to its default position
 * without an effect, destroys its first child and hides itself.
 */
using UnityEngine;

public class lv10_DrapNguyenlieuNauSoup : MonoBehaviour {
	public Collider2D Target;
	public GameObject MyAction;
	private DrapItem myDrap;
	// Use this for initialization
	void Start () 
	{
		myDrap = GetComponent<DrapItem> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target))
		{
			myDrap.StopMove (false);
			MyAction.SetActive (true);
			myDrap.SetPosDefault_NotMoveEff ();
			Destroy (transform.GetChild (0).gameObject);
			gameObject.SetActive (false);
		}
	}
}
