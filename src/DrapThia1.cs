using UnityEngine;

/// <summary>
/// Touching _Target returns this spoon and hides it, then shows _Thia2 and starts its Thia2 run.
/// </summary>
public class DrapThia1 : MonoBehaviour {
	public Collider2D _Target;
	public GameObject _Thia2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(_Target))
		{
			// Runs before the object is deactivated, while DrapItem still gets the call.
			GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			GetComponent<DrapItem>().StopMove(false);
			_Thia2.SetActive(true);
			_Thia2.GetComponent<Thia2>().Run();
			this.gameObject.SetActive(false);
		}
	}
}
