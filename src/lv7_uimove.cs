/*
 * At Start, each ui element drops to local y -0.1 with a bouncing ease while keeping its x, and
 * the show sound plays.
 */
using UnityEngine;
using Holoville.HOTween;

public class lv7_uimove : MonoBehaviour {

	public GameObject[] ui;
	public AudioClip audioeff_show;
	// Use this for initialization
	void Start () {
		for(int i=0;i<ui.Length;i++)
		{
			// Durations are staggered by 0.12 seconds (1.0, 1.12, 1.24 and so on), so later
			// elements land later.
			Move(ui[i].transform,(float)(1.0+0.12*i));		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Move(Transform tr,float t){
		PlayAudio (audioeff_show);
		TweenParms parms = new TweenParms();
		parms.Ease(EaseType.EaseOutBounce);
		parms.Prop("localPosition", new Vector3(tr.transform.localPosition.x, -0.1f, 0));
		HOTween.To(tr, t, parms);
	}
	void PlayAudio(AudioClip a){
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();			
		} 
	}
}
