using UnityEngine;

public class Lv9_ShowGr : MonoBehaviour
{
	public GameObject myGr;
	public GameObject[] otherGrs;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	void Show(){
		myGr.SetActive (true);
		myGr.GetComponent<TweenManager> ().MoveToNewPosition (false);

		for (int i = 0; i < otherGrs.Length; i++) {
			otherGrs [i].SetActive (false);
			otherGrs [i].GetComponent<TweenManager> ().MoveBackPositionDefault(false);
		}

	}
}
