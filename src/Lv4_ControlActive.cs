/*
 * Shows scene items after a one-second delay: each public Call_ method schedules, by Invoke, a
 * private method that activates one object and runs its ActiveToPlay if it has one.
 * Call_ActiveDress walks ListDress one entry per call. Once all entries have been shown, the next
 * call opens popup 3 on popupManager instead.
 */
using UnityEngine;

public class Lv4_ControlActive : MonoBehaviour {
	public GameObject[] ListDress;
	public GameObject DoorOpen;
	public GameObject DoorClose;
	public GameObject Vannuoc;
	public GameObject Napchuanuocxa_Button;
	public GameObject NuocxaColor;
	public GameObject NuocxaWhite;
	public GameObject Power_Button;
	public lv4_PopupManager popupManager;
	int indexDress;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void Call_ActiveDress () {
		Invoke ("ActiveDress", 1f);
	}

	void ActiveDress () {
		// With three dresses, calls one to three show ListDress[0] to ListDress[2], and the
		// fourth, with indexDress at 3, opens popup 3. Later calls open it again, as indexDress
		// stays at 3.
		if (indexDress < ListDress.Length) {
			ShowAndActive (ListDress [indexDress]);
			indexDress++;
		} else {
			popupManager.ShowPopUp3 ();
		}
	}

	public void Call_ActiveDoorOpen () {
		Invoke ("ActiveDoorOpen", 1f);
	}

	void ActiveDoorOpen () {
		ShowAndActive (DoorOpen);
	}

	public void Call_ActiveDoorClose () {
		Invoke ("ActiveDoorClose", 1f);
	}

	void ActiveDoorClose () {
		ShowAndActive (DoorClose);
	}

	public void Call_ActiveVannuoc () {
		Invoke ("ActiveVannuoc", 1f);
	}

	void ActiveVannuoc () {
		ShowAndActive (Vannuoc);
	}

	public void Call_ActiveNapchuanuocxa_Button () {
		Invoke ("ActiveNapchuanuocxa_Button", 1f);
	}

	void ActiveNapchuanuocxa_Button () {
		ShowAndActive (Napchuanuocxa_Button);
	}

	public void Call_ActiveNuocxaColor () {
		Invoke ("ActiveNuocxaColor", 1f);
	}

	void ActiveNuocxaColor () {
		ShowAndActive (NuocxaColor);
	}

	public void Call_ActiveNuocxaWhite () {
		Invoke ("ActiveNuocxaWhite", 1f);
	}

	void ActiveNuocxaWhite () {
		ShowAndActive (NuocxaWhite);
	}

	public void Call_ActivePower_Button () {
		Invoke ("ActivePower_Button", 1f);
	}

	void ActivePower_Button () {
		ShowAndActive (Power_Button);
	}

	/// <summary>
	/// Shared by every Active method; the null check lets an item without ActiveToPlay simply be
	/// activated.
	/// </summary>
	void ShowAndActive (GameObject item) {
		item.SetActive (true);
		if (item.GetComponent<ActiveToPlay> () != null) {
			item.GetComponent<ActiveToPlay> ().Active ();
		}
	}
}
