/*
 * Call_ChangeScreen activates Fade. One second later, Change jumps this transform to (9, 0, -30)
 * and activates GrChamdiem.
 */
using UnityEngine;

public class lv8_CamMove : MonoBehaviour {
	public GameObject Fade;
	public GameObject GrChamdiem;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Call_ChangeScreen(){
		Fade.SetActive (true);
		Invoke ("Change",1f);		
	}
	void Change(){
		this.transform.position = new Vector3 (9f, 0f, -30f);
		GrChamdiem.SetActive (true);
	}
}
