/*
 * Runs the automatic rinse of either the head or the body bubbles, chosen by IsCleanHead. Start
 * loops the water clip, CleanBegin flags every SoapDestroy in the chosen array for removal, and
 * DoneActionClean stops the water, plays the finish sound, spawns an effect at the matching
 * transform and destroys this object.
 */
using UnityEngine;

public class ClearBubbleAuto : MonoBehaviour {
	public bool IsCleanHead;
	public GameObject[] BubblesHead;
	public GameObject[] BubblesBody;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransformHead;
	public Transform effTransformBody;
	public AudioClip audiowater;
	// Use this for initialization
	void Start () {	
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if(audiowater != null)
		{
			GetComponent<AudioSource>().clip = audiowater;
			GetComponent<AudioSource>().volume = 1;
			// Looped so the water sound lasts until DoneActionClean stops it.
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CleanBegin()
	{
		if(IsCleanHead)
		{
			foreach(GameObject g in BubblesHead)
			{
				g.GetComponent<SoapDestroy>().IsDestroy = true;
			}
		}else{
			foreach(GameObject g in BubblesBody)
			{
				g.GetComponent<SoapDestroy>().IsDestroy = true;
			}
		}
	}

	public void DoneActionClean()
	{
		GetComponent<AudioSource>().Stop();
		SoundPlay.PlayAudioFinishAction();
		if(IsCleanHead)
		{
			effManager.CreatEff(effTransformHead);
		}else{
			effManager.CreatEff(effTransformBody);
		}

		Destroy(this.gameObject);
	}

}
