/*
 * One step of the lv10 sequence. PlayAudioEff loops audioeff, and ShowDauanTrongChao reveals
 * DauanTrenChao. DoneAction then stops the sound, spawns effManager's effect at DauanTrenChao,
 * makes the character smile, reports Done_ItemDauan to controlGr2, and destroys this object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class lv10_ActionDoDauan : MonoBehaviour {
	public AudioClip audioeff;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charcontrol;
	public GameObject DauanTrenChao;
	public lv10_Group2Control controlGr2;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAudioEff () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audioeff != null) {
				GetComponent<AudioSource> ().clip = audioeff;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void ShowDauanTrongChao () {
		DauanTrenChao.SetActive (true);
	}

	public void DoneAction () {
		// Stopping before Destroy ends the looping clip that PlayAudioEff started on this object's
		// source.
		GetComponent<AudioSource> ().Stop ();
		effManager.CreatEff (DauanTrenChao.transform);
		charcontrol.Smile ();
		controlGr2.Done_ItemDauan ();
		Destroy (gameObject);
	}
}
