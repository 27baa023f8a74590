/*
 * Sound toggle button. Its sprite mirrors the IsSound preference, and Setting flips that
 * preference, swaps the sprite, and stops or restarts the background music on the object named
 * "BG".
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour {
	public Sprite sprite_music;
	public Sprite sprite_nomusic;


	private SpriteRenderer render;

	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer> ();

		// 0 means sound on, which is also the result when the key has never been saved.
		if(PlayerPrefs.GetInt("IsSound") == 0){
			render.sprite = sprite_music;
		}else{
			render.sprite = sprite_nomusic;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Setting () {
		if(PlayerPrefs.GetInt("IsSound") == 0){
			render.sprite = sprite_nomusic;
			// 1 turns sound off. It is written at once, so later play calls in any script see it.
			PlayerPrefs.SetInt("IsSound",1);
			if (GameObject.Find ("BG") != null) {
				GameObject.Find ("BG").GetComponent<Sound> ().TurnoffSoundBG ();
			}
		}else{
			render.sprite = sprite_music;
			PlayerPrefs.SetInt("IsSound",0);
			if(GameObject.Find("BG") != null){
				GameObject.Find("BG").GetComponent<Sound>().PlayAudioBG();
			}
		}

	}
}
