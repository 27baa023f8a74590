/*
 * Snaps a dragged garment onto a character: on touching Target it stops dragging, becomes Target's
 * child at a fixed local pose with the DrapItem down sprite, and one second later CharMove moves.
 * SetPosIndayphoi later sets it down elsewhere.
 */
using UnityEngine;

public class DrapDressToChar : MonoBehaviour
{
	public Collider2D Target;
	public CharMovePhoido charCtrl;
	public Vector3 PositionLocalInChar;
	public CharMovePhoido CharMove;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target))
		{
			GetComponent<DrapItem>().StopMove(false);
			transform.parent = Target.transform;
			transform.localScale = new Vector3(2f, 2f, 1);
			transform.localRotation = Quaternion.Euler (new Vector3(0,0,0));
			// The sprite comes from the DrapItem on this same object, so both components must be
			// present.
			GetComponent<SpriteRenderer>().sprite = GetComponent<DrapItem>().Sprite_Down;
			transform.localPosition = PositionLocalInChar;
			Invoke ("Call_CharMove", 1f);
		}
	}

	void Call_CharMove()
	{
		CharMove.Move();
	}

	public void SetPosIndayphoi(Vector3 posEnd, string layer, int orderLayer, Transform p)
	{
		// The parent is cleared first so posEnd, scale and rotation act in world space; the
		// reparent after it keeps that world placement.
		transform.parent = null;
		GetComponent<Renderer>().sortingLayerName = layer;
		GetComponent<Renderer>().sortingOrder = orderLayer;
		transform.localScale = new Vector3(0.9f, 0.9f, 1);
		transform.localRotation = Quaternion.Euler (new Vector3(0,0,0));
		transform.localPosition = posEnd;
		transform.parent = p;
	}
}
