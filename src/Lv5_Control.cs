/*
 * Hands out items one at a time over two rounds. In round one, FindToShow shows the next of Items,
 * then Nuocruabat once all are out. ShowGiadungdo starts round two, which re-enables each item's
 * DrapToHand and runs its ActiveToPlay in turn, then calls finishsc.Finish after the last.
 */
using UnityEngine;

public class Lv5_Control : MonoBehaviour {
	public GameObject[] Items;
	public GameObject Nuocruabat;
	public GameObject Miengruabat;
	public GameObject Khanlau;
	public GameObject Giadungdo;
	public FinishScreen finishsc;
	int index;
	bool IsRound2;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void FindToShow () {
		if (!IsRound2) {
			if (index < Items.Length) {
				ShowAndActive (Items [index]);
				index++;
			} else {
				// While round one lasts, every further call shows Nuocruabat again, as index stays
				// at Items.Length.
				ShowAndActive (Nuocruabat);
			}
		} else {
			if (index < Items.Length) {
				Items [index].GetComponent<DrapToHand> ().enabled = true;
				Items [index].GetComponent<ActiveToPlay> ().Active ();
				index++;
			} else {
				finishsc.Finish ();
			}
		}
	}

	public void Call_ActiveMiengruabat () {
		Invoke ("ActiveMiengruabat", 1f);
	}

	void ActiveMiengruabat () {
		ShowAndActive (Miengruabat);
	}

	public void ShowKhanlau () {
		ShowAndActive (Khanlau);
	}

	public void ShowGiadungdo () {
		Giadungdo.SetActive (true);
		IsRound2 = true;
		// Resetting index lets round two go over Items from the first one.
		index = 0;
		FindToShow ();
	}

	void ShowAndActive (GameObject item) {
		item.SetActive (true);
		if (item.GetComponent<ActiveToPlay> () != null) {
			item.GetComponent<ActiveToPlay> ().Active ();
		}
	}
}
