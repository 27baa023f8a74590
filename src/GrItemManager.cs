/*
 * Walks a fixed chain of items. Start shows Goibot, Bat and Thia. Each public DestroyItem call
 * sends items back through their TweenManager and, one second later by Invoke, shows the next
 * group with a sound. Dia is tweened with HOTween either to PosDiaCenter, whose end opens popup 3
 * on popupManager, or to PosDiaDecor, whose end shows GuiDecor.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GrItemManager : MonoBehaviour {
	public AudioClip audioItemShow;
	public GameObject Goibot;
	public GameObject Bat;
	public GameObject Thia;
	public GameObject Binhnuoc;
	public GameObject Thot;
	public GameObject Taokhuon;
	public GameObject BotThot;
	public GameObject Bep;
	public GameObject BanhInBep;
	public GameObject Dia;
	public Vector3 PosDiaCenter;
	public Vector3 PosDiaDecor;
	public GameObject GuiDecor;
	public PopupManager popupManager;

	// Use this for initialization
	void Start () {
		PlayAudio (audioItemShow);
		Goibot.SetActive (true);
		Bat.SetActive (true);
		ShowItem (Thia);
	}

	// Update is called once per frame
	void Update () {

	}

	public void DestroyItemFlour () {
		Goibot.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Thia.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		// Invoke finds ShowBinhnuoc by its name in this string, so renaming that method means
		// changing the string too.
		Invoke ("ShowBinhnuoc", 1f);
	}

	void ShowBinhnuoc () {
		PlayAudio (audioItemShow);
		ShowItem (Binhnuoc);
	}

	public void DestroyItemBinhnuoc () {
		Binhnuoc.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Bat.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("ShowTaokhuon", 1f);
	}

	void ShowTaokhuon () {
		PlayAudio (audioItemShow);
		Thot.SetActive (true);
		ShowItem (Taokhuon);
	}

	public void DestroyItemTaokhuon () {
		Taokhuon.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("ShowBep", 1f);
	}

	void ShowBep () {
		PlayAudio (audioItemShow);
		Bep.SetActive (true);
		ShowItem (BotThot);
	}

	/// <summary>
	/// Unlike the other DestroyItem methods, this one schedules nothing to show next.
	/// </summary>
	public void DestroyItemThot () {
		Thot.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
	}

	public void ShowItemDia () {
		PlayAudio (audioItemShow);
		Dia.SetActive (true);
		ShowItem (BanhInBep);
	}

	public void Call_MoveDiaToCenter () {
		Invoke ("MoveDiaToCenter", 1f);
	}

	void MoveDiaToCenter () {
		TweenParms p = new TweenParms ();
		p.Prop ("localPosition", PosDiaCenter);
		// HOTween.To returns at once; ShowPopup3 runs when the one-second tween ends, so popup 3
		// opens about two seconds after Call_MoveDiaToCenter.
		HOTween.To (Dia.transform, 1f, p).ApplyCallback (CallbackType.OnComplete, ShowPopup3);
	}

	void ShowPopup3 () {
		popupManager.ShowPopUp3 ();
	}

	public void DestroyItemBep () {
		Bep.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
	}

	public void MoveDiaToDecor () {
		TweenParms p = new TweenParms ();
		p.Prop ("localPosition", PosDiaDecor);
		HOTween.To (Dia.transform, 1f, p).ApplyCallback (CallbackType.OnComplete, ShowGuiDecor);
	}

	void ShowGuiDecor () {
		PlayAudio (audioItemShow);
		GuiDecor.SetActive (true);
	}

	void ShowItem (GameObject item) {
		item.SetActive (true);
		// An item without an ActiveToPlay is only activated.
		if (item.GetComponent<ActiveToPlay> () != null) {
			item.GetComponent<ActiveToPlay> ().Active ();
		}
	}

	void PlayAudio(AudioClip a){
		// PlayerPrefs gives 0 for a missing "IsSound" key, so sound plays unless that key holds
		// another value; a null clip is skipped.
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();
		}
	}
}
