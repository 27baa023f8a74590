/*
 * Fades out objects named "Dautam" while they touch this item, reveals a bubble for each one, and
 * ends the step once none are left in the scene. OnTriggerStay2D does the fading and sets Check;
 * Update polls for the last one, then stops the DrapItem drag, plays the finish sound and effect,
 * and hands off to NextItem.
 */
using UnityEngine;

public class CleanDautam : MonoBehaviour {
	public GameObject[] Bubbles;
	public ActiveToPlay Shower;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public AudioClip audioClean;
	public GameObject ItemShowWhenDone;
	bool Check ;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
			return;

		if(Check)
		{
			if(GameObject.Find("Dautam") == null)
			{
				GetComponent<DrapItem>().StopMove(true);
				SoundPlay.PlayAudioFinishAction();
				effManager.CreatEff(effTransform);
				// Cleared so the finish sequence runs once rather than on every frame.
				Check = false;
				NextItem();
			}
		}
	}

	void NextItem()
	{
		Shower.Active();
		if(ItemShowWhenDone!=null)
			ItemShowWhenDone.SetActive(true);
		GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "Dautam")
		{
			if(PlayerPrefs.GetInt("IsSound") == 0)
			if(audioClean != null)
			if(!GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().clip = audioClean;
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().loop = false;
				GetComponent<AudioSource>().Play();
			}
			Check = true;
			Color alf = other.GetComponent<SpriteRenderer>().color;
			// Each physics step in contact removes 0.012 alpha; from 1.0 it takes 42 steps to
			// reach 0.496, the first value at or below 0.5.
			alf = new Color(alf.r,alf.g,alf.b,alf.a-0.012f);
			other.GetComponent<SpriteRenderer>().color = alf;
			if(alf.a <=0.5f)
			{
				for(int k = 1;k<=Bubbles.Length;k++)
				{
					// Tags are matched as 1-based indices: tag "2" activates Bubbles[1], and a tag
					// with no match activates nothing.
					if(other.gameObject.tag == k.ToString())
					{
						Bubbles[k-1].SetActive(true);
					}
				}
				Destroy(other.gameObject);
			}
		}
	}

}
