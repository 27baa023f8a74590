/*
 * PlayAudioEff starts a looping clip. DoneAction stops it, shows the effect at Bep, reports the
 * water step to the group 2 control and destroys this object.
 */
using UnityEngine;

public class lv10_ActionDonuoc : MonoBehaviour {

	public AudioClip audioeff;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charcontrol;
	public GameObject Bep;
	public lv10_Group2Control controlGr2;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void PlayAudioEff()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			audioeff!=null)
		{
			GetComponent<AudioSource>().clip = audioeff;
			GetComponent<AudioSource>().volume = 1f;
			// Looping means the clip keeps playing until DoneAction stops the AudioSource.
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}
	public void DoneAction()
	{
		GetComponent<AudioSource>().Stop();
		effManager.CreatEff (Bep.transform);
		charcontrol.Smile ();
		controlGr2.Done_Binhnuoc ();
		Destroy (this.gameObject);
	}
}
