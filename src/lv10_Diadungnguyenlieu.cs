/*
 * Plate that collects the current cut ingredient. MoveIn slides it in, and after two seconds the
 * ingredient is reparented to the plate and tweened to its centre. When that finishes the plate
 * slides back, and a second later DestroyChil asks the controller for the next ingredient and
 * removes the collected one.
 */
using UnityEngine;
using Holoville.HOTween;
public class lv10_Diadungnguyenlieu : MonoBehaviour {
	public AudioClip audioshoweff;
	public lv10_Chuanbinguyenlieu chuanbinguyenlieuCtrl;
	private GameObject gtmp;
	// Use this for initialization
	void Start () 
	{
	
	}
	public void PlayAudioShowEff()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			audioshoweff!=null)
		{
			GetComponent<AudioSource>().clip = audioshoweff;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void MoveIn()
	{
		PlayAudioShowEff();
		GetComponent<TweenManager>().MoveToNewPosition(false);
		Invoke ("GetNguyenlieu", 2f);
	}
	void GetNguyenlieu()
	{
		gtmp = chuanbinguyenlieuCtrl.GetNguyenlieuCurrent();
		// Reparenting before tweening localPosition makes zero mean the plate's origin, and the
		// ingredient then moves back with the plate.
		gtmp.transform.parent = this.transform;

		TweenParms parms = new TweenParms ();

		parms.Prop ("localPosition", Vector3.zero);

		HOTween.To (gtmp.transform, 1.0f, parms)
			.ApplyCallback 
		(
			CallbackType.OnComplete, 
			MoveBack
		);
	}
	public void MoveBack()
	{
		GetComponent<TweenManager>().MoveBackPositionDefault(false);
		Invoke ("DestroyChil", 1f);
	}
	public void DestroyChil()
	{
		// On the last ingredient Show destroys this plate, but Unity defers Destroy to the end of
		// the frame, so the following lines still run.
		chuanbinguyenlieuCtrl.Show ();
		Destroy (transform.GetChild (0).gameObject);
		gameObject.SetActive (false);
	}
}
