/*
 * Moves a bus along a chain of stops toward a chosen level, then starts that level. Start restores
 * the saved stop index and direction from PlayerPrefs and places the bus there. MoveNext and
 * MoveBack each tween to the current stop for one second. When a tween completes, the code either
 * stops at LevelEndMove or steps the index and tweens again. On arrival it saves the index and
 * direction and sends PlayGame1 to PlayGame4 to the ButtonControl.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Holoville.HOTween;
/// <summary>
/// One stop: where it is, the sprite the bus shows there, and the level it belongs to.
/// </summary>
[Serializable]
public class PosMark{
	public Transform _myTransform;
	public Sprite _mySprite;
	public int _myLevel;
}
public class Bus : MonoBehaviour {
	public bool IsSavePos;
	public int IndexBeginMove;
	public int LevelEndMove;
	public PosMark[] _PosMark;
	public PosMark[] _PosMarkToBack;
	private SpriteRenderer myRender;
	public bool IsReset;
	public ButtonControl _ButtonControl;
	public int LevelCurrent;
	#region Use this for initialization

	void Start () {
		myRender=GetComponent<SpriteRenderer>();
		// The persisted index always counts into the list chosen by "IsMoveNext", so the two prefs
		// must be read together.
		IndexBeginMove=PlayerPrefs.GetInt("IndexBeginMove");
		if(IsReset){
			PlayerPrefs.SetInt("IsMoveNext",0);
			PlayerPrefs.SetInt("IndexBeginMove",0);
			IndexBeginMove=0;
		}
		// IsMoveNext 0 selects the forward list and 1 the back list, matching what SavePosNext and
		// SavePosBack write.
		if(PlayerPrefs.GetInt("IsMoveNext")==0){
			transform.position=_PosMark[IndexBeginMove]._myTransform.position;
			myRender.sprite=_PosMark[IndexBeginMove]._mySprite;
		}else{
			transform.position=_PosMarkToBack[IndexBeginMove]._myTransform.position;
			myRender.sprite=_PosMarkToBack[IndexBeginMove]._mySprite;
		}
		LevelCurrent=GetLevelBusStay();
	}
	/// <summary>
	/// Reads the same pref as Start, so the level comes from the list the bus was placed on.
	/// </summary>
	public int GetLevelBusStay(){
		if(PlayerPrefs.GetInt("IsMoveNext")==0){
			return _PosMark[IndexBeginMove]._myLevel;
		}else{
			return _PosMarkToBack[IndexBeginMove]._myLevel;
		}
	}
	void Update () {	
	}

	#endregion

	#region move bus to next position

	public void MoveNext(){
		myRender.sprite=_PosMark[IndexBeginMove]._mySprite;
		// The sprite switches at the start of each hop, and the tween then runs for one second
		// toward that stop.
		TweenParms tween=new TweenParms().Prop("position",_PosMark[IndexBeginMove]._myTransform.position);
		HOTween.To(transform,1,tween).ApplyCallback(CallbackType.OnComplete,CheckLevelCurrentMoveNext);

	}
	/// <summary>
	/// Example: stops with levels 1,2,3, IndexBeginMove 0 and LevelEndMove 3 give hops to index 0,
	/// 1 and 2. The index 2 is saved, and PlayGame sends "PlayGame3". A stop with LevelEndMove must
	/// exist at or after the starting index.
	/// </summary>
	private void CheckLevelCurrentMoveNext(){
		//savepos
		int level=_PosMark[IndexBeginMove]._myLevel;
		if(level==LevelEndMove){
			SavePosNext();
			PlayGame();
		}else{
			IndexBeginMove++;
			MoveNext();
		}

	}

	#endregion
	#region move bus to to back with level

	public void MoveBack(){
		myRender.sprite=_PosMarkToBack[IndexBeginMove]._mySprite;
		TweenParms tween=new TweenParms().Prop("position",_PosMarkToBack[IndexBeginMove]._myTransform.position);
		HOTween.To(transform,1,tween).ApplyCallback(CallbackType.OnComplete,CheckLevelCurrentMoveBack);
	}
	/// <summary>
	/// Mirror of the forward check, but the index steps down, so a stop with LevelEndMove must
	/// exist at or before the starting index in _PosMarkToBack.
	/// </summary>
	private void CheckLevelCurrentMoveBack(){
		//savepos
		int level=_PosMarkToBack[IndexBeginMove]._myLevel;
		if(level==LevelEndMove){
			SavePosBack();
			PlayGame();
		}else{
			IndexBeginMove--;
			MoveBack();
		}
	}
	#endregion

	#region save next and back position

	public void SavePosNext(){
		PlayerPrefs.SetInt("IndexBeginMove",IndexBeginMove);
		PlayerPrefs.SetInt("IsMoveNext",0);
	}
	public void SavePosBack(){
		PlayerPrefs.SetInt("IndexBeginMove",IndexBeginMove);
		PlayerPrefs.SetInt("IsMoveNext",1);
	}

	#endregion

	#region Play Game

	/// <summary>
	/// Only end levels 1 to 4 start a game; any other value sends nothing. DontRequireReceiver
	/// keeps SendMessage from logging an error when no method matches.
	/// </summary>
	public void PlayGame(){
		if(LevelEndMove==1){
			_ButtonControl.SendMessage("PlayGame1",SendMessageOptions.DontRequireReceiver);
		}else if(LevelEndMove==2){
			_ButtonControl.SendMessage("PlayGame2",SendMessageOptions.DontRequireReceiver);
		}else if(LevelEndMove==3){
			_ButtonControl.SendMessage("PlayGame3",SendMessageOptions.DontRequireReceiver);
		}else if(LevelEndMove==4){
			_ButtonControl.SendMessage("PlayGame4",SendMessageOptions.DontRequireReceiver);
		}
	}

	#endregion
}
