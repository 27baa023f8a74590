/*
 * ShowBegin moves this object through its TweenManager and, one second later by Invoke, activates
 * Kim and runs its ActiveToPlay; Close moves it back, then calls drapKimkhau's ShowGuiAgain and
 * DoneItem.
 */
using UnityEngine;

public class LayoutVaao : MonoBehaviour {
	public GameObject Kim;
	public DrapKimkhau drapKimkhau;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void ShowBegin () {
		GetComponent<TweenManager> ().MoveToNewPosition (false);
		Invoke ("ActiveKim", 1f);
	}

	void ActiveKim () {
		Kim.SetActive (true);
		Kim.GetComponent<ActiveToPlay> ().Active ();
	}

	public void Close () {
		GetComponent<TweenManager> ().MoveBackPositionDefault (false);
		drapKimkhau.ShowGuiAgain ();
		drapKimkhau.DoneItem ();
	}
}
