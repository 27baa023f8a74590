using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Puts a dragged clothing item onto the shelf in two steps. Dropping it on Target makes the
/// character hold it, tweening it over half a second to PositonInChar and localScaleInTarget, then
/// after another half second Char_Xepdo walks. MoveToKe places it on the wall and sends the
/// character back.
/// </summary>
public class DrapItemXepdo : MonoBehaviour {
	public Vector3 localScaleInTarget;
	public Vector3 PositonInChar;
	public Vector3 PositonInWall;
	public Vector3 RotateInWall;
	public Collider2D Target;
	public int layer;
	public SoundEffect SoundPlay;
	public EffDoneAction effManager;
	public CharControl Char;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target))
		{
			Char.Holding();
			GetComponent<DrapItem>().StopMove(true);
			transform.parent = Target.transform;
			GetComponent<Renderer>().sortingLayerName = "Item";
			GetComponent<Renderer>().sortingOrder = 10;
			TweenParms ToHandTween = new TweenParms();
			ToHandTween.Prop ("localPosition", PositonInChar);
			ToHandTween.Prop("localScale",localScaleInTarget);
			HOTween.To (this.transform,0.5f,ToHandTween).ApplyCallback(CallbackType.OnComplete,MoveToCharDone);
		}
	}

	void MoveToCharDone()
	{
		// Waits half a second after the tween ends before the character moves.
		Invoke ("CallCharMove", 0.5f);
	}
	
	void CallCharMove()
	{
		Char.GetComponent<Char_Xepdo>().MoveToXepdo();
	}

	public void MoveToKe()
	{
		// With no parent, PositonInWall is a world position and RotateInWall a world rotation; the
		// item sorts in BG at order layer.
		transform.parent = null;
		GetComponent<Renderer>().sortingLayerName = "BG";
		GetComponent<Renderer>().sortingOrder = layer;
		transform.position = PositonInWall;
		transform.localRotation = Quaternion.Euler (RotateInWall);
		SoundPlay.PlayAudioFinishAction();
		effManager.CreatEff(transform);
		Char.GetComponent<Char_Xepdo>().CallMoveBack();
	}
}
