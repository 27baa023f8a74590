/*
 * Each Move call advances indexCam first and then tweens this position to pos[indexCam] over two
 * seconds, so the first call goes to pos[1].
 */
using UnityEngine;
using Holoville.HOTween;


public class lv7_CameraMove : MonoBehaviour {
	public Vector3[] pos;
	int indexCam;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void Move(){
		indexCam++;
		TweenParms parms = new TweenParms ();
		parms.Prop("position", pos[indexCam]);
		HOTween.To(transform, 2, parms);		
	}
}
