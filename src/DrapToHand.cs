using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Places an item in the hand: touching Target parents it there at LocalScaleInHand and
/// PosLocalInHand, and one second later Lv5_CharMove moves. SetChilInGiado later sets it on another
/// parent.
/// </summary>
public class DrapToHand : MonoBehaviour {
	public Collider2D Target;
	public Vector3 PosLocalInHand;
	public Vector3 LocalScaleInHand;
	public CharControl charcontrol;

	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () {}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Unity still sends trigger messages to a disabled script, so this check is what switches
		// the behaviour off.
		if(!GetComponent<DrapToHand>().enabled)
			return;
		if(other.Equals(Target))
		{
			GetComponent<DrapItem>().StopMove(true);
			transform.parent = Target.transform;
			transform.localScale = LocalScaleInHand;
			transform.localPosition = PosLocalInHand;
			Invoke ("CallCharMove", 1f);
		}
	}

	void CallCharMove()
	{
		charcontrol.GetComponent<Lv5_CharMove>().Move();
	}

	public void SetChilInGiado(Transform myparent)
	{
		transform.parent = myparent;
		transform.localScale = new Vector3(0.7f, 0.7f, 1);
		TweenParms toGiado = new TweenParms();
		// x is random within ±0.3 so several items don't stack on one spot.
		toGiado.Prop("localPosition", new Vector3(Random.Range(-0.3f, 0.3f), 0, 0));
		HOTween.To (this.transform,0.7f,toGiado);
	}
}
