/*
 * Runs steps triggered by animation events. Each ShowBubble call reveals the next object in
 * Bubbles, with an optional sound. Done and Done_NoActive then show myItem and NextItem, play the
 * finish sound, spawn an effect at effTransform and destroy this object. Only Done also calls
 * Active on NextItem's ActiveToPlay.
 */
using UnityEngine;
using UnityEngine.UI;


public class ActionShowBubble : MonoBehaviour {
	public GameObject[] Bubbles;
	public AudioClip audioeff;
	public GameObject myItem;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public GameObject NextItem;
	/// <summary>
	/// Counts how many bubbles have been shown; it only grows.
	/// </summary>
	private int index;
	#region Use this for initialization

	void Start () {
		
	}
	void Update () {	
	}

	#region show bubble(call by animation)

	public void ShowBubble(){
		//play sound
		
		if(PlayerPrefs.GetInt("IsSound")==0 && audioeff!=null){
			GetComponent<AudioSource>().clip=audioeff;
			GetComponent<AudioSource>().volume=1;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
		// Nothing checks index against the length, so the animation must not call this more times
		// than Bubbles has entries.
		Bubbles[index].SetActive(true);
		index++;
	}


	#endregion

	#region active done(call by animation)

	public void Done(){
		myItem.SetActive(true);
		if(NextItem!=null){
			NextItem.SetActive(true);
			if(NextItem.GetComponent<ActiveToPlay>()!=null){
				NextItem.GetComponent<ActiveToPlay>().Active();
			}
		}
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform.transform);
		// Destroys this whole GameObject, so each Done variant can run only once.
		Destroy(gameObject);
	}

	public void Done_NoActive(){
		myItem.SetActive(true);
		if(NextItem!=null){
			NextItem.SetActive(true);
		}
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(effTransform.transform);
		Destroy(gameObject);
	}


	#endregion

	#endregion
}
