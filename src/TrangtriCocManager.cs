/*
 * Reveals a queue of items one at a time. ShowRoot scales root up over one second, then GetItem
 * activates the front item, and each item placed by the player calls GetItem again. When the queue
 * is empty, root shrinks to zero after a one-second wait. Done then either reactivates IconCoc or
 * finishes the screen and destroys this manager.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class TrangtriCocManager : MonoBehaviour {
	public GameObject root;
	public GameObject[] ItemCoc;
	public FinishScreen finishsc;
	/// <summary>
	/// Filled from ItemCoc in Start in array order and consumed from the front, so items appear in
	/// that order.
	/// </summary>
	public ArrayList listcoc = new ArrayList();
	public ActiveToPlay IconCoc;
	public AudioClip audioeff_scaleout;
	public AudioClip audioeff_scalein;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < ItemCoc.Length; i++)
		{
			listcoc.Add (ItemCoc [i]);
		}
	}
	void  PlayAudio(AudioClip ac)
	{
		// Sound plays only while the IsSound pref reads 0, which is also what GetInt returns when
		// the key was never saved.
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			ac!=null)
		{
			GetComponent<AudioSource>().clip = ac;
			GetComponent<AudioSource>().volume=1;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}
	//show background cốc,1 1  cho đến khi hết cốc
	public void ShowRoot()
	{
		PlayAudio (audioeff_scaleout);
		TweenParms parms = new TweenParms ();
		parms.Prop("localScale",new Vector3(1f,1f,1f));
		
		HOTween.To (root.transform, 1.0f, parms).ApplyCallback 
		(
			CallbackType.OnComplete, GetItem
		);
	}
	public void GetItem()
	{
		if(listcoc.Count>0)
		{
			PlayAudio (audioeff_scalein);
			GameObject coc = listcoc[0] as GameObject;
			listcoc.RemoveAt(0);
			coc.SetActive (true);
		}
		else
		{
			// Reached when GetItem is called with nothing left, i.e. after the last queued item
			// was placed.
			Invoke("ScaleRoot",1f);
		}
		
	}
	void ScaleRoot()
	{
		PlayAudio (audioeff_scalein);
		TweenParms parms = new TweenParms ();
		parms.Prop("localScale",Vector3.zero);
		
		HOTween.To (root.transform, 1.0f, parms).ApplyCallback 
		(
			CallbackType.OnComplete, Done
			);
	}
	void Done()
	{
		// A non-empty list lets the icon start another round; an empty one ends the level.
		if(listcoc.Count>0)
		{
			IconCoc.Active ();
		}
		else
		{
			if(finishsc!=null)
			{
				finishsc.Finish();
			}
			Destroy (this.gameObject);
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
