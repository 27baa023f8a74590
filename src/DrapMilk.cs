using UnityEngine;

/// <summary>
/// Drops milk on Target: starts its Coc2, returns this item and hides it.
/// </summary>
public class DrapMilk : MonoBehaviour {
	public GameObject Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Target is a GameObject, so its Collider2D is fetched for the comparison.
		if(other.Equals(Target.GetComponent<Collider2D>()))
		{
			GetComponent<DrapItem>().StopMove(true);
			Target.GetComponent<Coc2>().Run();
			GetComponent<DrapItem> ().SetPosDefault_NotMoveEff ();
			gameObject.SetActive(false);
		}
	}
}
