/*
 * Pressing the mouse on this object shows the first child of the object named nameTarget, and
 * releasing the mouse hides it again; presses are ignored while the game is paused.
 */
using UnityEngine;

public class GetHelpWithName : MonoBehaviour {

	public string nameTarget;
	void Start () {
	
	}

	void OnMouseDown()
	{
		if (Time.timeScale == 0) {
			return;
		}
		FindHelp ();
	}
	public void FindHelp()
	{
		if (GameObject.Find (nameTarget) != null) {
			GameObject.Find(nameTarget).transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	void OnMouseUp()
	{
		DisableHelp ();
	}
	public void DisableHelp()
	{
		if (GameObject.Find (nameTarget) != null) {
			
			GameObject.Find (nameTarget).transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
