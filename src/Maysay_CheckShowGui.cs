/*
 * Lets an item be lifted out of its sliding panel. Pressing detaches the item and slides the panel
 * back. Releasing, while cleanControl's DoneAction is false, reattaches the item and slides the
 * panel in again. The Zoom animator follows the same press and release with states 1 and 2.
 */
using UnityEngine;

public class Maysay_CheckShowGui : MonoBehaviour
{
	public GameObject mygui;
	public Animator Zoom;
	public GameObject Parent;

	public CleanWater cleanControl;

	void  OnMouseDown () {
		// A timeScale of 0 is treated as paused, so presses are ignored.
		if (Time.timeScale == 0) {
			return;
		}
		
		// Once detached, the item no longer follows the panel while the panel tweens away.
		Parent.transform.parent = null;
		mygui.GetComponent<TweenManager> ().MoveBackPositionDefault (false);
		if (!cleanControl.DoneAction) {
			Zoom.SetInteger ("state", 1);
		
		}
	}
	void OnMouseUp(){
		
		// After cleanControl reports DoneAction, releasing no longer returns the item or reopens
		// the panel.
		if (!cleanControl.DoneAction) {
			
			Parent.transform.parent = mygui.transform;
			Parent.GetComponent<DrapItem> ().SetPosDefault_NotMoveEff ();
			mygui.GetComponent<TweenManager> ().MoveToNewPosition (false);
			Zoom.SetInteger ("state", 2);
		}
	}


	/// <summary>
	/// Unlike OnMouseUp, this reattaches the item whatever DoneAction says, and it also stops the
	/// item's movement first.
	/// </summary>
	public void BackOnGui(){
		Parent.transform.parent = mygui.transform;
		Parent.GetComponent<DrapItem> ().StopMove (true);
		Parent.GetComponent<DrapItem> ().SetPosDefault_NotMoveEff ();
	}

	public void ShowGui(){
		mygui.GetComponent<TweenManager> ().MoveToNewPosition (false);
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
