/*
 * Reveals the icons one at a time. Show activates the next icon, plays the effect sound and
 * reschedules itself every 0.6 seconds until index reaches icons.Length, so with four icons the
 * last one appears 1.8 seconds after Start.
 */
using UnityEngine;


public class lv5_guiicon : MonoBehaviour {
	public GameObject[] icons;
	public AudioClip audioeff;
	int index;
	// Use this for initialization
	void Start () {
	
		Show ();	
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void PlayAudio(){
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff !=null) {
			GetComponent<AudioSource>().clip=audioeff;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();			
		} 
	}
	void Show(){
		if (index < icons.Length) {	
			icons[index].SetActive(true);
			PlayAudio();
			index++;
			Invoke ("Show", 0.6f);
		}
	}
}
