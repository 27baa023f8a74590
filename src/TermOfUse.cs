using UnityEngine;

public class TermOfUse : MonoBehaviour {
	public string LINKNPT;
	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OpenLinkHome(){
		Application.OpenURL(LINKNPT);
	}
	public void PressOK(){
		Application.LoadLevel("HomeLoading");
	}
}
