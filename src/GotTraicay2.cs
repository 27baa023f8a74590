/*
 * Run sets the Animator's "state" integer to 1; Done plays the finish sound, makes an effect at
 * this transform, shows FruitCut, runs its ActiveToPlay, then destroys this object.
 */
using UnityEngine;

public class GotTraicay2 : MonoBehaviour {
	public GameObject FruitCut;
	public SoundEffect soundplay;
	public EffDoneAction effmanager;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void Run () {
		GetComponent<Animator> ().SetInteger ("state", 1);
	}

	public void Done () {
		soundplay.PlayAudioFinishAction ();
		effmanager.CreatEff (transform);
		FruitCut.SetActive (true);
		FruitCut.GetComponent<ActiveToPlay> ().Active ();
		Destroy (gameObject);
	}
}
