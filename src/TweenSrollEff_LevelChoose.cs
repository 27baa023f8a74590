/*
 * Before TweenScrollEff starts, sets its target and duration from these arrays using
 * IsPlayGameNext, which is 1-based and defaults to 1. For example, a value of 3 picks index 2.
 */
using UnityEngine;

public class TweenSrollEff_LevelChoose : MonoBehaviour {
	public Transform[] Target;
	public float[] TimeMove;

	void Awake () {
		int lvRef = PlayerPrefs.GetInt ("IsPlayGameNext", 1);
		GetComponent<TweenScrollEff> ().Target = Target [lvRef-1];
		GetComponent<TweenScrollEff> ().TimeSroll = TimeMove [lvRef-1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
