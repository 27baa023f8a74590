/*
 * Makes an item interactive when it is activated. Active returns at once while the game is paused
 * (timeScale 0). Otherwise it shows the Help object, asks GetLocalPosToUseDrap for its local
 * position if wanted, and sets the Image and SpriteRenderer tint to opaque white. It also enables
 * the collider, optionally drives the Animator to StateAnimatorActive, and plays the activation
 * clip. Start can also play an awake clip.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guarantees the AudioSource that both audio helpers fetch with GetComponent.
/// </summary>
[RequireComponent (typeof (AudioSource))]

public class ActiveToPlay : MonoBehaviour {
	public GameObject Help;
	public bool ActiveAnimator;
	public int StateAnimatorActive;
	public bool IsGetLocal;
	public bool IsPlayAudioAwake;
	public AudioClip audioAwake;
	public AudioClip audio_active;
	private Vector3 PosDefault;
	#region play audio when item awake

	public void PlayAudioAwake(){
		// Sound plays only when the "IsSound" pref is 0, which is also its value when unset.
		if(PlayerPrefs.GetInt("IsSound")==0 && audioAwake!=null){
			GetComponent<AudioSource>().clip=audioAwake;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}
	private void PlayAudioActiveItem(){
		if(PlayerPrefs.GetInt("IsSound")==0 && audio_active!=null){
			GetComponent<AudioSource>().clip=audio_active;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}

	#endregion

	#region Use this for initialization

	void Awake(){
		// Records the starting world position in Awake, before any Start runs.
		PosDefault=transform.position;
	}
	void Fall(){
		if(Time.timeScale==0){
			return;
		}
	}

	void Start () {
		if(IsPlayAudioAwake){
			PlayAudioAwake();
		}
	}
	
	void Update () {
	}

	#endregion


	#region Active item

	public void Active(){
		if(Time.timeScale==0){
			return;
		}
		if(Help!=null){
			Help.SetActive(true);
		}
		// The position helper is used only when IsGetLocal is set and that component is present.
		if(IsGetLocal && GetComponent<GetLocalPosToUseDrap>()!=null){
			GetComponent<GetLocalPosToUseDrap>().GetLocal();
		}
		if(GetComponent<Image>()!=null){
			GetComponent<Image>().color=new Color(1,1,1,1);
		}
		if(GetComponent<SpriteRenderer>()!=null){
			GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		}
		if(GetComponent<Collider2D>()!=null){
			GetComponent<Collider2D>().enabled=true;
		}
		// The Animator is enabled here before its "state" parameter is set.
		if(ActiveAnimator && GetComponent<Animator>()!=null){
			GetComponent<Animator>().enabled=true;
			GetComponent<Animator>().SetInteger("state",StateAnimatorActive);
		}
		PlayAudioActiveItem();
	}

	#endregion
}
