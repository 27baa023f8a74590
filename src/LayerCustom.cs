/*
 * A serializable pairing of a sprite with one of four type options.
 */
using UnityEngine;

[System.Serializable]
public class LayerCustom  {
	public enum Type {
		Tren,
		Duoi,
		None,
		SetImageDefault
	};
	public Type type;
	public Sprite mysprite;
}
