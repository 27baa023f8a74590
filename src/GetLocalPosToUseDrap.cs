using UnityEngine;

public class GetLocalPosToUseDrap : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GetLocal ();
	}

	public void GetLocal()
	{
		Vector3 tmp=transform.localPosition;
		GetComponent<DrapItem> ().positionDefaultToUse = tmp;
	}
}
