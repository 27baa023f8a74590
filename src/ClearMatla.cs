/*
 * Turns a held item into a brush for a shared Paint surface, either drawing a target texture onto
 * it or erasing pixels from it. OnMouseDown copies this item's brush settings into MyPaint and
 * sets check; while the press lasts, Update reads MyPaint.CheckPixel and finishes once coverage
 * reaches 99 (Draw) or falls to 2 (Clear). OnMouseUp resets MyPaint's mode to Default and clears
 * check, so progress is tested only during a press.
 */
using UnityEngine;

public class ClearMatla : MonoBehaviour {

	public Paint MyPaint;
	public Transform PositionBegin;
	public ActiveToPlay Next;
	public GameObject ParticlesFinish;

	public int RectPaint;
	public int R;
	public PaintType myType;
	public Texture2D TargetTexture;
	public bool FinishGr;
	public GameObject effWater;
	public GameObject Gr_water;
	public GameObject CurrentGR;
	public GameObject NextGr;
	public GameObject VetBanFace;
	private bool check;
	public AudioClip audioeff;
	public bool IsLoopSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
			return;
		
		if(check)
		{
			// A Draw finish activates Next straight away, while the Clear branch below defers the
			// hand-off to CheckFinishMyGr.
			if(MyPaint.CheckPixel() >= 99 && myType ==PaintType.Draw)
			{
				if(VetBanFace != null)
				{
					Destroy(VetBanFace);
				}
				if(ParticlesFinish != null)
					Instantiate(ParticlesFinish,this.transform.position,Quaternion.identity);
				if(GameObject.Find("BGScreen") != null)
					GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
				GetComponent<DrapItem>().StopMove(false);
				GetComponent<DrapItem>().SetPosDefault_MoveEff();
				check = false;
				Next.Active();
			}else if(MyPaint.CheckPixel() <= 2 && myType ==PaintType.Clear)
			{
				if(effWater!=null)
					effWater.SetActive(false);
				if(Gr_water != null)
					Gr_water.SetActive(true);
				GetComponent<AudioSource>().Stop();
				if(GameObject.Find("BGScreen") != null)
					GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
				if(ParticlesFinish != null)
					Instantiate(ParticlesFinish,this.transform.position,Quaternion.identity);
				GetComponent<DrapItem>().StopMove(false);
				GetComponent<DrapItem>().SetPosDefault_MoveEff();
				check = false;
				MyPaint.ClearAll();
				// 1.1 seconds is longer than the one-second return tween started by
				// SetPosDefault_MoveEff just above.
				Invoke("CheckFinishMyGr",1.1f);
			}
		}
	}

	void CheckFinishMyGr()
	{
		if(Time.timeScale == 0)
			return;

		// FinishGr chooses between replacing CurrentGR with NextGr and activating Next; if
		// timeScale is 0 when the invoke fires, neither happens.
		if(FinishGr)
		{
			Destroy(CurrentGR.gameObject);
			NextGr.SetActive(true);
		}else{
			Next.Active();
		}
	}
	void OnMouseDown()
	{
		if(Time.timeScale == 0)
			return;
		
		if(GetComponent<ClearMatla>().enabled == false)
			return ;
		MyPaint.SetTargetBegin(PositionBegin);
		MyPaint.RectPaint = RectPaint ;
		MyPaint.R = R;
		if(myType == PaintType.Draw)
		{
			MyPaint.myType = Paint.PaintType.Draw;
			MyPaint.TargetTexture = TargetTexture;
		}else{
			MyPaint.myType = Paint.PaintType.Clear;
		}
		check = true;
		PlayAudioEff();
		if(effWater != null)
			effWater.SetActive(true);
	}
	void PlayAudioEff()
	{
		if(Time.timeScale == 0)
			return;
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if(audioeff != null)
		{
			GetComponent<AudioSource>().clip = audioeff;
			if(IsLoopSound)
			{
				GetComponent<AudioSource>().loop = true;
			}else{
				GetComponent<AudioSource>().loop = false;
			}
			GetComponent<AudioSource>().Play();
		}
	}
	void OnMouseUp()
	{
		GetComponent<AudioSource>().Stop();
		if(GetComponent<ClearMatla>().enabled == false)
			return ;
		MyPaint.myType = Paint.PaintType.Default;
		print(MyPaint.CheckPixel());
		check = false;
		if(effWater != null)
			effWater.SetActive(false);
	}

	/// <summary>
	/// Local enum mapped onto Paint.PaintType in OnMouseDown; only these two values can start a
	/// check.
	/// </summary>
	public enum PaintType
	{
		Draw,
		Clear
	}
}
