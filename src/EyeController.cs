using UnityEngine;

public class EyeController : MonoBehaviour {

	Vector3 center;
	// Use this for initialization
	void Start () {
		center = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = 0f;
		transform.localPosition = center;
		Vector3 r = pos - transform.position;
		r.z = 0f;
		r /= r.magnitude;
		r *= 0.03f;
		transform.localPosition = center + r;
	}
}
