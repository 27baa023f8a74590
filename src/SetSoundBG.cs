/*
 * On wake, if SetSound is set, asks the Sound component on the object named "BG" to switch
 * background music to index.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class SetSoundBG : MonoBehaviour {

	public bool SetSound;
	public int index;

	void Awake(){
		if (SetSound) {
			if (GameObject.Find ("BG") != null) {
				GameObject.Find ("BG").GetComponent<Sound> ().SetMusicBG (index);
			}
		}
	}

	void Update(){
	}
}
