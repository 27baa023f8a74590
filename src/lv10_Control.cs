/*
 * Start plays the show sound and activates group 1. ShowGr2, called by lv10_Chuanbinguyenlieu once
 * preparation ends, activates group 2 and destroys group 1.
 */
using UnityEngine;

public class lv10_Control : MonoBehaviour {
	public AudioClip audioshoweff;
	public GameObject Gr1;
	public GameObject Gr2;
	// Use this for initialization
	void Start () 
	{
		PlayAudioShowEff ();
		Gr1.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	 public void PlayAudioShowEff()
	 {
		// Plays only when the IsSound pref is 0 and a clip is assigned.
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			audioshoweff!=null)
		{
			GetComponent<AudioSource>().clip = audioshoweff;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		}
	}
	public void ShowGr2()
	{
		Gr2.SetActive (true);
		Destroy (Gr1.gameObject);
	}
}
