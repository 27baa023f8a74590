/*
 * Effect player for a single scene. On wake it asks MyAdsManager to show or hide the banner
 * according to ShowBanner, and on start it plays audio_start. Each PlayAudio method loads one clip
 * onto the one required AudioSource at full volume, sets looping and plays it, so any call
 * replaces whatever was playing. Every play method except PlayAudioStep does nothing when IsSound
 * is not 0 or its clip is unassigned.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class SoundEffect : MonoBehaviour {

	public AudioClip audio_start;
	/// <summary>
	/// Decides whether audio_start loops when PlayAudioStart runs.
	/// </summary>
	public bool LoopSoundStart;
	public AudioClip audio_Finish;
	public AudioClip audio_showChecklist;
	public AudioClip audio_xanuoc;
	public AudioClip audio_Cap;
	public AudioClip audio_star1;
	public AudioClip audio_star2;
	public AudioClip audio_eat;
	public AudioClip audio_drink;
	public AudioClip audio_CapSucess;
	/// <summary>
	/// Pool from which PlayAudioFinishAction picks one clip at random.
	/// </summary>
	public AudioClip[] audio_DoneAction;

	public bool ShowBanner;

	// Use this for initialization
	void Awake () {
		if (ShowBanner == true) {
			MyAdsManager.ShowBanner ();
		}else{
			MyAdsManager.HideBanner();
		}
	}

	/// <summary>
	/// Does not check IsSound, so the caller decides whether sound is allowed. The loop flag is
	/// taken as given.
	/// </summary>
	public void PlayAudioStep (AudioClip a, bool loop) {
		GetComponent<AudioSource> ().clip = a;
		GetComponent<AudioSource> ().volume = 1f;
		GetComponent<AudioSource> ().loop = loop;
		GetComponent<AudioSource> ().Play ();
	}

	void Start(){
		PlayAudioStart ();
	}



	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called from Start and public, so audio_start can be replayed later with the same loop
	/// setting.
	/// </summary>
	public void PlayAudioStart () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_start != null) {
				GetComponent<AudioSource> ().clip = audio_start;
				GetComponent<AudioSource> ().volume = 1f;
				if(LoopSoundStart == true){
					GetComponent<AudioSource> ().loop = true;
				}else{
					GetComponent<AudioSource> ().loop = false;
				}
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioStar1(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_star1 != null) {
				GetComponent<AudioSource> ().clip = audio_star1;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioStar2(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_star2 != null) {
				GetComponent<AudioSource> ().clip = audio_star2;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioCap () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_Cap != null) {
				GetComponent<AudioSource> ().clip = audio_Cap;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	/// <summary>
	/// audio_eat, audio_drink and audio_xanuoc loop until StopAudioEffect runs or another play call
	/// replaces them.
	/// </summary>
	public void PlayAudioEat(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_eat != null) {
				GetComponent<AudioSource> ().clip = audio_eat;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioDrink(){
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_drink != null) {
				GetComponent<AudioSource> ().clip = audio_drink;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioXanuoc () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_xanuoc != null) {
				GetComponent<AudioSource> ().clip = audio_xanuoc;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioCapSucess () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_CapSucess != null) {
				GetComponent<AudioSource> ().clip = audio_CapSucess;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioFinishScreen () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_Finish != null) {
				GetComponent<AudioSource> ().clip = audio_Finish;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioShowChecklist () {
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			if (audio_showChecklist != null) {
				GetComponent<AudioSource> ().clip = audio_showChecklist;
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void PlayAudioFinishAction () {
		// The integer Random.Range excludes its max, so current runs from 0 to Length-1. For
		// example, Length 3 gives 0, 1 or 2. The draw happens even when sound is off.
		int current = Random.Range(0,audio_DoneAction.Length);
		if (PlayerPrefs.GetInt ("IsSound") == 0) {
			// Won't interrupt a clip already playing on this source, so a finish sound never cuts
			// off another effect and is simply dropped instead.
			if (audio_DoneAction[current] != null && GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().clip = audio_DoneAction[current];
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().loop = false;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	/// <summary>
	/// Stops any clip on the source, including the looping ones.
	/// </summary>
	public void StopAudioEffect () {
		GetComponent<AudioSource> ().Stop ();
	}

}
