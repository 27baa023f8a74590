/*
 * Records this object's starting local position as the sibling DrapItem's default position during
 * Awake.
 */
using UnityEngine;

public class GetLocalPosToUseDrap : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GetLocal ();
	}

	public void GetLocal()
	{
		GetComponent<DrapItem> ().positionDefaultToUse = transform.localPosition;
	}
}
