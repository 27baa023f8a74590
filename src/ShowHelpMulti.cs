/*
 * Shows every non-null HelpEnds object while the mouse is held on this collider and hides them on
 * release; CloseHelps lets other code hide them too.
 */
using UnityEngine;
public class ShowHelpMulti : MonoBehaviour {
	public GameObject[] HelpEnds;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseDown () {
		// While paused (timeScale 0) nothing is shown, but a release still hides everything.
		if(Time.timeScale == 0){
			return;
		}
		foreach (GameObject hlEnd in HelpEnds) {
			if (hlEnd != null) {
				hlEnd.SetActive (true);
			}
		}
	}

	void OnMouseUp () {
		CloseHelps ();
	}

	public void CloseHelps(){
		foreach (GameObject hlEnd in HelpEnds) {
			if (hlEnd != null) {
				hlEnd.SetActive (false);
			}
		}
	}

}
