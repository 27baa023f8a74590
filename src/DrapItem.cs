/*
 * Lets the player drag a 2D item with the mouse and sends it back to a rest position on release or
 * when a task ends. Update starts a drag when a press lands on this collider, raises the sorting
 * order of the item and OJChild by layerDrapSub, and follows the cursor. On release it calls
 * RestorePosition, which tweens to positionDefaultToUse and keeps the collider off until
 * FinishBack one second later. OnMouseDown and OnMouseUp handle sound, effect, eye animation,
 * sprite swap and rotation. Task scripts call StopMove, then one of the SetPosDefault methods.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(GetLocalPosToUseDrap))]
[RequireComponent(typeof(ActiveToPlay))]
public class DrapItem : MonoBehaviour {
	public GameObject Help1;
	public GameObject Help2;
	private Vector3 positionAwake;
	[HideInInspector]
	public Vector3 positionDefaultToUse;//If you want to use a another position when draped and return, call this.
	/// <summary>
	/// Added to sorting orders while dragged and subtracted back by BackupLayer; for example, order
	/// 5 with layerDrapSub 10 draws at 15 while held.
	/// </summary>
	public int layerDrapSub ;
	private int layerDefault;
	public GameObject[] OJChild;
	public GameObject Shadow;

	public bool ChangeSpriteOnMouseDown;
	public SpriteRenderer SpriteRenderChange;
	public Sprite Sprite_Down;
	private Sprite Sprite_Up;

	public bool PlaySoundDrap;
	public AudioClip audio_drap;
	public GameObject effDrapping;
	public bool IsCloseEyeWhenDrap;
	public Animator EyeAniamtor;

	public bool IsRotateDrap;
	public Vector3 RotateValue;
	/// <summary>
	/// Local euler angles captured in Awake; each restore applies them through a tween of duration
	/// 0.
	/// </summary>
	private Vector3 RotateValueDefault;
	public bool DisableAnimatorWhenDrap;
	public GameObject GrButtonSetting;
	// Use this for initialization	
	void Awake()
	{
		if(ChangeSpriteOnMouseDown)
			Sprite_Up = SpriteRenderChange.sprite;
		positionAwake = transform.position;
		if(GetComponent<Renderer>() != null)
			layerDefault = GetComponent<Renderer>().sortingOrder;
		RotateValueDefault = transform.localRotation.eulerAngles;
	}

	void OnMouseDown()
	{
		if(Time.timeScale == 0)
			return;
		if(GetComponent<Collider2D>().enabled == false)
			return ;
		if(DisableAnimatorWhenDrap)
			DisableAnimator();
		if(GameObject.Find("BG")!=null)
			GameObject.Find("BG").GetComponent<Sound>().PlaySoundTouch();
		if(effDrapping != null)
			effDrapping.SetActive(true);
		if(PlaySoundDrap)
			PlayAudio();
		if(GrButtonSetting != null)
			GrButtonSetting.SetActive(false);
		if(IsCloseEyeWhenDrap)
		{
			EyeAniamtor.SetInteger("state",1);
		}
		if(ChangeSpriteOnMouseDown)
			SpriteRenderChange.sprite = Sprite_Down;
		if(IsRotateDrap)
		{
			TweenParms parm2 = new TweenParms(); 
			parm2.Prop("rotation", RotateValue, false);
			HOTween.To( transform, 0.3f,parm2);
		}
		
	}

	public void PlayAudio()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if(audio_drap!=null)
		{
			GetComponent<AudioSource>().clip = audio_drap;
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}

	void OnMouseUp()
	{
		if(GetComponent<Collider2D>().enabled == false)
			return ;
		

		BackUpSprite();
		if(IsCloseEyeWhenDrap)
		{
			EyeAniamtor.SetInteger("state",0);
		}
		if(effDrapping != null)
			effDrapping.SetActive(false);
		if(PlaySoundDrap)
			GetComponent<AudioSource>().Stop();
		if(IsRotateDrap)
		{
			TweenParms parm2 = new TweenParms(); 
			parm2.Prop("rotation", RotateValueDefault, false);
			HOTween.To( transform, 0,parm2);
		}
		if(GrButtonSetting != null)
			GrButtonSetting.SetActive(true);
	}
	public void BackUpSprite()
	{
		if(ChangeSpriteOnMouseDown)
			SpriteRenderChange.sprite = Sprite_Up;
	}
    
	
	/// <summary>
	/// True from a press on the collider until the next mouse-up; it drives cursor following in
	/// Update and tells FinishBack whether a new drag began during the return.
	/// </summary>
	private bool moving;
	// Update is called once per frame
	void Update()
	{
		if(Time.timeScale == 0)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 mousePos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			
			// Only presses inside this collider start a drag; Help1 hides and Help2 shows while it
			// lasts.
			if(GetComponent<Collider2D>().OverlapPoint(new Vector2(mousePos.x,mousePos.y)))
			{
				if(Help1!=null)
					Help1.SetActive(false);
				if(Help2!=null)
					Help2.SetActive(true);
				
				if(Shadow != null)
					Shadow.SetActive(false);

				moving = true;
				if(GetComponent<Renderer>() != null)
					GetComponent<Renderer>().sortingOrder = GetComponent<Renderer>().sortingOrder+layerDrapSub;

				foreach(GameObject sp in OJChild)
				{
					if(sp != null)
						sp.GetComponent<Renderer>().sortingOrder =  sp.GetComponent<Renderer>().sortingOrder+layerDrapSub;
				}
			}
		}
		if(moving)
		{
			Vector3 vec =Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(vec.x,vec.y,transform.position.z);
		}

		if(Input.GetMouseButtonUp(0))
		{
			if(moving)
			{
				moving = false;
				RestorePosition();
			}
		}
	}
	public void RestorePosition()
	{
		if(IsCloseEyeWhenDrap)
		{
			EyeAniamtor.SetInteger("state",0);
		}
		if(Help2!=null)
			Help2.SetActive(false);
		RestorePostionToUse();
		// With the collider off during the return, OnMouseDown and OnMouseUp return early;
		// FinishBack turns it back on.
		GetComponent<Collider2D>().enabled = false;
		
		if(GrButtonSetting != null)
			GrButtonSetting.SetActive(true);
	}
	
	private void RestorePostionToUse()
	{
		var parms = new TweenParms().Prop("localPosition", positionDefaultToUse);
		HOTween.To(transform,1, parms);
		// The one-second delay matches the tween duration, so FinishBack runs as the item arrives.
		Invoke("FinishBack",1);
	}
	void FinishBack()
	{
		GetComponent<Collider2D>().enabled = true;
		if(DisableAnimatorWhenDrap)
		{
			GetComponent<Animator>().enabled = true;
			// Resumes the animator in the state ActiveToPlay reports, after DisableAnimator forced
			// state 0 at drag start.
			GetComponent<Animator>().SetInteger("state",GetComponent<ActiveToPlay>().StateAnimatorActive);
		}
		// If a new drag began within the delay, the shadow, hint, layer and sprite keep their
		// dragged form.
		if(!moving)
		{
			if(Shadow != null)
				Shadow.SetActive(true);
			BackupHelp();
			BackupLayer();
			BackUpSprite();
			if(GrButtonSetting != null)
				GrButtonSetting.SetActive(true);
		}
	}
	void BackupHelp()
	{
		if(Help1!=null)
			Help1.SetActive(true);
	}
	public void BackupLayer()
	{
		if(GetComponent<Renderer>() != null)
			GetComponent<Renderer>().sortingOrder = GetComponent<Renderer>().sortingOrder-layerDrapSub;
		foreach(GameObject sp in OJChild)
		{
			if(sp != null)
			sp.GetComponent<Renderer>().sortingOrder = sp.GetComponent<Renderer>().sortingOrder-layerDrapSub;
		}
	}
	public void AddLayer(int k)
	{
		if(GetComponent<Renderer>() != null)
			GetComponent<Renderer>().sortingOrder = GetComponent<Renderer>().sortingOrder + k;
		foreach(GameObject sp in OJChild)
		{
			if(sp != null)
				sp.GetComponent<Renderer>().sortingOrder =  sp.GetComponent<Renderer>().sortingOrder + k;
		}
	}


	/// <summary>
	/// Returns the item with a one-second tween; layers, button group and shadow are restored only
	/// in RestorePosDefaultDone once the tween completes, and the collider is left as it is.
	/// </summary>
	public void SetPosDefault_MoveEff()
	{
		if(PlaySoundDrap)
			GetComponent<AudioSource>().Stop();
		if(IsRotateDrap)
		{
			TweenParms parm2 = new TweenParms(); 
			parm2.Prop("rotation", RotateValueDefault, false);
			HOTween.To( transform, 0,parm2);
		}
		BackUpSprite();

		var parms = new TweenParms().Prop("localPosition", positionDefaultToUse);
		HOTween.To(transform,1, parms)
			.ApplyCallback(CallbackType.OnComplete,RestorePosDefaultDone);
	}
	private void DisableAnimator()
	{
		GetComponent<Animator>().enabled = false;
		GetComponent<Animator>().SetInteger("state",0);
	}
	/// <summary>
	/// Snaps straight to positionDefaultToUse and restores layers at once; the collider is switched
	/// off and nothing here turns it back on.
	/// </summary>
	public void SetPosDefault_NotMoveEff()
	{
		if(IsRotateDrap)
		{
			TweenParms parm2 = new TweenParms(); 
			parm2.Prop("rotation", RotateValueDefault, false);
			HOTween.To( transform, 0,parm2);
		}
		if(PlaySoundDrap)
			GetComponent<AudioSource>().Stop();
		BackUpSprite();
		transform.localPosition = positionDefaultToUse;
		GetComponent<Collider2D>().enabled = false;
		if(Shadow != null)
			Shadow.SetActive(true);
		BackupLayer();
		if(GrButtonSetting != null)
			GrButtonSetting.SetActive(true);
	}

	void RestorePosDefaultDone()
	{
		BackupLayer();

		if(GrButtonSetting != null)
			GrButtonSetting.SetActive(true);
		if(Shadow != null)
			Shadow.SetActive(true);

	}
	/// <summary>
	/// Ends any drag in progress: clearing moving makes the next mouse-up skip RestorePosition, and
	/// the disabled collider makes the mouse handlers return early. With destroyHelp1 set, the hint
	/// object is destroyed rather than hidden.
	/// </summary>
	public void StopMove(bool destroyHelp1)
	{
		if(destroyHelp1)
		if(Help1 != null)
		{
			Destroy(Help1.gameObject);
		}
		if(PlaySoundDrap)
			GetComponent<AudioSource>().Stop();

		if(IsCloseEyeWhenDrap)
		{
			EyeAniamtor.SetInteger("state",0);
		}
		if(DisableAnimatorWhenDrap)
		{
			DisableAnimator();
		}
		if(effDrapping != null)
			effDrapping.SetActive(false);
		GetComponent<Collider2D>().enabled = false;
		moving = false;
		if(Help2!=null)
			Help2.SetActive(false);
		if(GrButtonSetting != null)
			GrButtonSetting.SetActive(true);
	}
}
