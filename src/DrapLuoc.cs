/*
 * Runs the comb step. Holding the comb zooms in on the head, and while it overlaps objects named
 * Tocroi their alpha fades until they are destroyed. When none remain, the comb returns, the
 * character smiles and the GUI moves on in two timed steps.
 */
using UnityEngine;

public class DrapLuoc : MonoBehaviour {
	public GameObject mygui;
	public AudioClip audioeff;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public Transform effTransform; 
	public CharControl charcontrol;
	public lv6_Control control;
	bool Done;
	bool check;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeScale == 0)
			return;
		// GameObject.Find only sees active objects, so the step completes once every Tocroi is
		// gone; check stops this running before any combing.
		if(check && GameObject.Find("Tocroi") == null)
		{

			// Cleared at once so the completion runs a single time.
			check = false;
			GetComponent<DrapItem>().StopMove(true);
			transform.parent = mygui.transform;
			GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			Done = true;
			charcontrol.Smile();
			soundplay.PlayAudioFinishAction();
			effManager.CreatEff(effTransform);
			// Zoomout runs after two seconds, then Next one second later.
			Invoke ("Zoomout", 2f);
		}
	}

	void Zoomout()
	{
		control.ZoomOut_Head();
		Invoke ("Next", 1f);
	}

	void Next()
	{
		control.Show_Gui_Trangdiem();
	}

	void OnMouseDown()
	{
		if(Time.timeScale == 0)
			return;
		// Done blocks dragging once the step is complete.
		if(!Done)
		{
			control.ZoomIn_Head();
			transform.parent = null ;
			mygui.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		}
	}
	
	void OnMouseUp()
	{
		if(!Done)
		{
			control.ZoomOut_Head();
			transform.parent = mygui.transform;
			mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.name == "Tocroi")
		{
			check = true;
			PlayAudio();
			Color newcolor = other.GetComponent<SpriteRenderer>().color;
			// Alpha drops 0.01 per overlap step, so a fully opaque object goes after about 71
			// steps, when it falls below 0.3.
			newcolor = new Color(newcolor.r, newcolor.g, newcolor.b, newcolor.a - 0.01f);
			other.GetComponent<SpriteRenderer>().color = newcolor;
			if(newcolor.a < 0.3f)
			{
				Destroy(other.gameObject);
			}
		}
	}

	void PlayAudio()
	{
		// Sound plays only when IsSound is 0, which is also the PlayerPrefs default; isPlaying
		// stops the clip restarting every step.
		if(PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null && !GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().clip = audioeff;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		}
	}
}
