/*
 * CloseAll tweens Parent back to its default position, destroys Canvas and activates NextItem so
 * play moves on.
 */
using UnityEngine;


public class lv9_CloseUI : MonoBehaviour {
	public GameObject Parent;
	public GameObject Canvas;
	public ActiveToPlay NextItem;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void CloseAll(){	
		Parent.GetComponent<TweenManager>().MoveBackPositionDefault(true);		
		Destroy(Canvas.gameObject);		
		NextItem.Active ();
	}

}
