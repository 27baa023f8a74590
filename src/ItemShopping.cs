using UnityEngine;

public class ItemShopping : MonoBehaviour {
	public int index;
	public Collider2D Target;
	public lv7_ShopControl shopControl;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.Equals (Target)) {
			GetComponent<DrapItem> ().StopMove (false);
			shopControl.HelpBegin.SetActive (false);
			transform.parent = Target.transform;
			shopControl.CheckNext ();
		}
	}
}
