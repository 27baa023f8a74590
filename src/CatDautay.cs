/*
 * Tapping this object, unless the game is paused, plays the touch sound if a BG object exists,
 * hides the hint, disables its collider and animator, starts Dautay's Run and hides itself.
 */
using UnityEngine;

public class CatDautay : MonoBehaviour {

    public GameObject Dautay;
    public GameObject myHelp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        if (Time.timeScale == 0) return;
        if (GameObject.Find("BG") != null)
        {
            GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
        }
        this.GetComponent<Animator>().enabled = false;
        myHelp.SetActive(false);
        this.GetComponent<Collider2D>().enabled = false;
        this.Dautay.GetComponent<Dautay>().Run();
        this.gameObject.SetActive(false);
    }
}
