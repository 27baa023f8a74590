/*
 * A click while unpaused plays the touch sound and switches off this object's animator, help hint
 * and collider so it cannot fire twice. It then sets the Water animator to state 2. Three seconds
 * later Done shows a random feedback and schedules the next item.
 */
using UnityEngine;

public class Xanuoc : MonoBehaviour {
	public Animator Water;
	public GameObject  myHelp;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl CharCtrl;
	public ActiveToPlay NextItem;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown()
	{
		if(Time.timeScale==0)
		{
			return;
		}
		if(GameObject.Find("BG")!=null)
		{
			GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
		}
		GetComponent<Animator> ().enabled = false;
		myHelp.SetActive (false);
		GetComponent<Collider2D> ().enabled = false;
		Water.SetInteger ("state", 2);
		Invoke ("Done", 3f);
	}
	void Done()
	{
		int ran = Random.Range (0, 2);
		// The smile branch waits 2 s before the next item and the sound branch 1 s; the effect
		// plays in both.
		if(ran==0)
		{
			CharCtrl.Smile ();
			Invoke ("Next",2f);
		}
		else 
		{
			soundplay.PlayAudioFinishAction();
			Invoke ("Next",1f);
		}
		effManager.CreatEff (Water.transform);
	}
	void Next()
	{
		NextItem.Active ();
	}
}
