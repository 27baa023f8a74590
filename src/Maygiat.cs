/*
 * Switches a door group between its open and closed images and can reveal the item stored under a
 * root object. OpenDoor shows the group's first child and hides the second, and CloseDoor does the
 * reverse.
 */
using UnityEngine;

public class Maygiat : MonoBehaviour
{
	public GameObject CuamauGr;
	public GameObject RootContainDress;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	public void OpenDoor(){
		// The hierarchy order is what matters here: child 0 is treated as the open image and child
		// 1 as the closed one, so reordering them swaps the two states.
		GameObject imgopen=CuamauGr.transform.GetChild (0).gameObject;

		GameObject imgclose=CuamauGr.transform.GetChild (1).gameObject;

		imgopen.SetActive(true);
		imgclose.SetActive(false);
	}

	public void CloseDoor(){
		GameObject imgopen=CuamauGr.transform.GetChild (0).gameObject;
		
		GameObject imgclose=CuamauGr.transform.GetChild (1).gameObject;

		imgopen.SetActive(false);
		imgclose.SetActive(true);
	}


	public void ShowDressInRoot(){
		// Only the first child of RootContainDress is switched on; any other children are left as
		// they are.
		GameObject dress=RootContainDress.transform.GetChild (0).gameObject;

		dress.SetActive (true);
	}

}
