/*
 * Moves this object to posTarget and back with HOTween, each leg taking timemove seconds. On
 * arrival, the first child of HandBoxContain is handed to giadungdo through its DrapToHand and an
 * effect is made on it. The character then either smiles or plays the finish sound before going
 * back, and the return ends by asking control for the next item.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Lv5_CharMove : MonoBehaviour {
	public Vector3 posTarget;
	public float timemove;
	public Transform HandBoxContain;
	public Transform giadungdo;
	public Lv5_Control control;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	private Vector3 localposdf;

	// Use this for initialization
	void Start () {
		localposdf = this.transform.localPosition;
	}

	// Update is called once per frame
	void Update () {

	}

	public void Move () {
		TweenParms p = new TweenParms ();
		p.Prop ("localPosition", posTarget);
		HOTween.To (this.transform, timemove, p).ApplyCallback (CallbackType.OnComplete, MoveDone);
	}

	void MoveDone () {
		// HandBoxContain must hold at least one child here, as GetChild(0) throws otherwise.
		GameObject clickItem = HandBoxContain.transform.GetChild (0).gameObject;
		clickItem.GetComponent<DrapToHand> ().SetChilInGiado (giadungdo);
		effManager.CreatEff (clickItem.transform);
		// Random.Range with int bounds excludes the upper one, so indexGr is 0 or 1 with even
		// odds. The smile branch waits 2.5 s before moving back; the other waits 1 s.
		int indexGr = Random.Range (0, 2);
		if (indexGr == 0) {
			GetComponent<CharControl> ().Smile ();
			Invoke ("MoveBack", 2.5f);
		} else {
			soundplay.PlayAudioFinishAction ();
			Invoke ("MoveBack", 1f);
		}
	}

	void MoveBack () {
		TweenParms p = new TweenParms ();
		p.Prop ("localPosition", localposdf);
		HOTween.To (this.transform, timemove, p).ApplyCallback (CallbackType.OnComplete, MoveBackDone);
	}

	void MoveBackDone () {
		control.FindToShow ();
	}
}
