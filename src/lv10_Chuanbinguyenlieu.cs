/*
 * Walks through Nguyenlieu one entry at a time. Show activates the next ingredient and enables the
 * knife's collider, and Run plays the cutting animation on the latest one. Three seconds later
 * Done shows feedback and sends in the plate, whose lv10_Diadungnguyenlieu takes the ingredient
 * and calls Show again. After the last ingredient, Show destroys the plate, moves the knife and
 * this group back, and switches to group 2 a second later.
 */
using UnityEngine;

public class lv10_Chuanbinguyenlieu : MonoBehaviour {
	public GameObject[] Nguyenlieu;
	public GameObject DaoAction;
	public AudioClip audio_DaoAction;
	public AudioClip audioshoweff;
	public GameObject DaoItem;

	public EffDoneAction effManager;
	public SoundEffect soundplay;
	public CharControl charcontrol;
	public GameObject DiaDungNguyenlieuDone;
	public lv10_Control Control;

	/// <summary>
	/// Number of ingredients shown so far; index - 1 is the current one, so Run, Done and
	/// GetNguyenlieuCurrent need Show to have run at least once.
	/// </summary>
	private int index;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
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
	public void PlayAudioDaoEff()
	{
		if(PlayerPrefs.GetInt("IsSound")==0 &&
			audio_DaoAction!=null)
		{
			GetComponent<AudioSource>().clip = audio_DaoAction;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = true;
			// Looping, so the cutting sound lasts until Done stops the AudioSource.
			GetComponent<AudioSource>().Play();
		}
	}
	public void Show()
	{
		// With three ingredients Show runs four times: the first three activate entries 0, 1 and
		// 2, and the fourth ends the group.
		if(index<Nguyenlieu.Length)
		{
			PlayAudioShowEff();
			Nguyenlieu[index].SetActive (true);
			DaoItem.GetComponent<Collider2D>().enabled = true;
			index++;
		}
		else
		{
			Destroy(DiaDungNguyenlieuDone.gameObject);
			DaoItem.GetComponent<TweenManager>().MoveBackPositionDefault(true);
			GetComponent<TweenManager>().MoveBackPositionDefault(false);
			Invoke ("NextGr", 1f);
		}
	}
	private void NextGr()
	{
		Control.ShowGr2 ();
	}
	public void Run()
	{
		DaoAction.SetActive (true);
		PlayAudioDaoEff();
		DaoAction.GetComponent<Animator>().SetInteger("state",1);
		// Enables the animator on the ingredient just shown, so it animates together with the
		// knife.
		Nguyenlieu [index - 1].GetComponent<Animator> ().enabled = true;
		Invoke ("Done", 3f);

	}
	public void Done()
	{
		GetComponent<AudioSource>().Stop();
		int ran = Random.Range (0, 2);
		if(ran==0)
		{
			effManager.CreatEff (Nguyenlieu [index - 1].transform);
			charcontrol.Smile ();
		}
		else
		{
			effManager.CreatEff (Nguyenlieu [index - 1].transform);
			soundplay.PlayAudioFinishAction ();
		}
		DaoAction.SetActive (false);

		DaoAction.GetComponent<Animator>().SetInteger("state",0);

		DaoItem.SetActive (true);

	

		DiaDungNguyenlieuDone.SetActive (true);
		DiaDungNguyenlieuDone.GetComponent<lv10_Diadungnguyenlieu> ().MoveIn();
	}
	public GameObject GetNguyenlieuCurrent()
	{
		return Nguyenlieu [index - 1].gameObject;
	}


}
