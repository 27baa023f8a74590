/*
 * Runs the cooking group as a chain of timed steps. Each Show method slides in one item with a
 * sound, and the matching public Done method, called when that item is finished, tweens it back
 * and Invokes the next Show. The order is Bep, Dauan, DiaHanh through DiaCa, EffSmoke, Binhnuoc,
 * Lomuoi, LoHattieu, FoodDone and BatDungDoanchin. DoneBep then returns the stove, moves the bowl
 * in, shows the score and opens the last popup.
 */
using UnityEngine;

public class lv10_Group2Control : MonoBehaviour {
	[Header ("List GameObect Component")]
	public GameObject Bep;
	public GameObject Dauan;
	public GameObject DiaHanh;
	public GameObject DiaKhoaitay;
	public GameObject DiaCarot;
	public GameObject DiaHanhtay;
	public GameObject DiaOtxanh;
	public GameObject DiaOt;
	public GameObject DiaCa;
	public GameObject EffSmoke;
	public GameObject Binhnuoc;
	public GameObject Lomuoi;
	public GameObject LoHattieu;
	public GameObject FoodDone;
	public GameObject FoodBefore;
	public GameObject BatDungDoanchin;
	public GameObject ChaoActive;
	public GameObject Popup3;

	[Header (" Sound Effect When Item Or Group Move")]
	public AudioClip audioshoweff;
	public AudioClip audio_bepeff;

	/// <summary>
	/// Chamdiem activates indices 0, 1 and 2, so at least three entries are needed.
	/// </summary>
	public GameObject[] Bangdiem;
	public CharControl charcontrol;
	// Use this for initialization
	void Start () 
	{
		ShowBep ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Both sound helpers drive the same AudioSource, so a later show sound replaces the looping
	/// stove clip started in Done_ItemDiaHanh.
	/// </summary>
	void PlayAudioShowEff()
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
	void PlayAudioBepEff()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			audio_bepeff!=null)
		{
			GetComponent<AudioSource>().clip = audio_bepeff;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = true;
			// Looping, so the stove sound lasts until another clip is played or the source is
			// stopped.
			GetComponent<AudioSource>().Play();
		}
	}
	public void ShowBep()
	{
		PlayAudioShowEff();
		Bep.SetActive (true);
	}
	public void ShowDauan()
	{
		PlayAudioShowEff();
		Dauan.SetActive (true);
	}
	/// <summary>
	/// Each Done step reactivates its item, tweens it back to its default position and schedules
	/// the next Show one second later.
	/// </summary>
	public void Done_ItemDauan()
	{
		Dauan.SetActive (true);
		Dauan.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaHanh", 1f);
	}
	void Show_DiaHanh()
	{
		PlayAudioShowEff();
		DiaHanh.SetActive (true);
	}
	public void Done_ItemDiaHanh()
	{
		// Only this step starts the stove loop; the other Done steps play no sound of their own.
		PlayAudioBepEff();
		DiaHanh.SetActive (true);
		DiaHanh.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaKhoaitay", 1f);
	}
	void Show_DiaKhoaitay()
	{
		PlayAudioShowEff();
		DiaKhoaitay.SetActive (true);
	}
	public void Done_DiaKhoaitay()
	{
		DiaKhoaitay.SetActive (true);
		DiaKhoaitay.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaCarot", 1f);
	}
	void Show_DiaCarot()
	{
		PlayAudioShowEff();
		DiaCarot.SetActive (true);
	}
	public void Done_DiaCarot()
	{
		DiaCarot.SetActive (true);
		DiaCarot.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaHanhtay", 1f);
	}
	void Show_DiaHanhtay()
	{
		PlayAudioShowEff();
		DiaHanhtay.SetActive (true);
	}
	public void Done_DiaHanhtay()
	{
		DiaHanhtay.SetActive (true);
		DiaHanhtay.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaOtxanh", 1f);
	}
	void Show_DiaOtxanh()
	{
		PlayAudioShowEff();
		DiaOtxanh.SetActive (true);
	}
	public void Done_DiaOtxanh()
	{
		DiaOtxanh.SetActive (true);
		DiaOtxanh.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaOt", 1f);
	}
	void Show_DiaOt()
	{
		PlayAudioShowEff();
		DiaOt.SetActive (true);
	}
	public void Done_DiaOt()
	{
		DiaOt.SetActive (true);
		DiaOt.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("Show_DiaCa", 1f);
	}
	void Show_DiaCa()
	{
		PlayAudioShowEff();
		DiaCa.SetActive (true);
	}
	public void Done_DiaCa()
	{
		DiaCa.SetActive (true);
		DiaCa.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		// Longer gap: smoke appears 4 s after the DiaCa plate is done and the water 2 s after
		// that, 6 s in total.
		Invoke ("ShowEffSmoke", 4f);
	}
	void ShowEffSmoke()
	{
		EffSmoke.SetActive (true);
		Invoke ("ShowBinhnuoc", 2f);
	}
	void ShowBinhnuoc()
	{
		PlayAudioShowEff();
		Binhnuoc.SetActive (true);
	}
	public void Done_Binhnuoc()
	{
		Binhnuoc.SetActive (true);
		Binhnuoc.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("ShowLomuoi", 1f);
	}
	void ShowLomuoi()
	{
		PlayAudioShowEff();
		Lomuoi.SetActive (true);
	}
	public void Done_Lomuoi()
	{
		Lomuoi.SetActive (true);
		Lomuoi.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		Invoke ("ShowLoHattieu", 1f);
	}
	void ShowLoHattieu()
	{
		PlayAudioShowEff();
		LoHattieu.SetActive (true);
	}
	public void Done_LoHattieu()
	{
		LoHattieu.SetActive (true);
		LoHattieu.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		// The ending runs on timers: finished food 2 s after the pepper, old food removed 3 s
		// later, bowl 2 s after that, 7 s in all.
		Invoke ("ShowFoodDone", 2f);
	}
	void ShowFoodDone()
	{
		FoodDone.SetActive (true);
		Invoke ("DestroyFoodBefore", 3f);
	}
	void DestroyFoodBefore()
	{
		Destroy (FoodBefore);
		Invoke ("Show_BatDungDoanchin", 2f);
	}
	void Show_BatDungDoanchin()
	{
		BatDungDoanchin.SetActive (true);
	}
	/// <summary>
	/// Stops the shared AudioSource, ending any looping clip, before activating the pan for
	/// pressing.
	/// </summary>
	void ActiveChaoToPress()
	{
		GetComponent<AudioSource>().Stop();
		ChaoActive.GetComponent<ActiveToPlay> ().Active ();
	}

	/// <summary>
	/// Both timers start from this call, so the score boards appear at 1.5 s and the popup 2.5 s
	/// after them, at 4 s.
	/// </summary>
	public void DoneBep()
	{
		Bep.GetComponent<TweenManager> ().MoveBackPositionDefault (true);
		BatDungDoanchin.GetComponent<TweenManager> ().MoveToNewPosition (false);
		Invoke ("Chamdiem", 1.5f);
		Invoke ("ShowPopup3", 4f);
	}

	void Chamdiem()
	{
		Bangdiem [0].SetActive (true);
		Bangdiem [1].SetActive (true);
		Bangdiem [2].SetActive (true);
		charcontrol.Smile ();
	}
	void ShowPopup3()
	{
		Popup3.SetActive (true);
	}
}
