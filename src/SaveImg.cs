using UnityEngine;
using UnityEngine.UI;

public class SaveImg : MonoBehaviour {
	public Capture cap;
	public GameObject Khunghih;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Save(){
		cap.save();
		Khunghih.SetActive(false);
	}
}
