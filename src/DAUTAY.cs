/*
 * Run sets the Animator "state" to 1. Done plays the finish sound and effect, activates Dautay2
 * and calls its ActiveToPlay.Active, shows Dao and destroys this object.
 */
using UnityEngine;

public class Dautay : MonoBehaviour {
	public GameObject Dautay2;
	public SoundEffect soundplay;
	public EffDoneAction effmanager;
	public GameObject Dao;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Run(){
		GetComponent<Animator>().SetInteger("state",1);
	}
	public void Done(){
		soundplay.PlayAudioFinishAction();
		effmanager.CreatEff(transform);
		Dautay2.SetActive(true);
		Dautay2.GetComponent<ActiveToPlay>().Active();
		Dao.SetActive(true);
		Destroy(gameObject);
	}
}
