using UnityEngine;

/// <summary>
/// Runs a spawn-and-clear round. Instance spawns one copy each of Clone1 and Clone2 and shows a
/// popup two seconds later; each CheckInstance call records one copy gone, makes the character
/// smile, and either respawns or ends the level. TotalInit counts all spawns and TotalLive the
/// copies still present. ShowMyItem reveals myItem with a sound.
/// </summary>
public class GianControl : MonoBehaviour {
	public GameObject Clone1, Clone2, myItem;
	public AudioClip audioItemShow;
	public int TotalInit;
	public int TotalLive;
	public CharControl charControl;
	public Lv2_PopupManager popupManager;
	public FinishScreen	finishsc;
	// Use this for initialization
	void Start () {
	}

	public void Instance(){
		Instance1();
		Instance2();
		Invoke ("ShowPopup2", 2f);
	}

	void ShowPopup2()
	{
		popupManager.ShowPopUp2();
	}

	public void ShowMyItem()
	{
		PlayAudioItemShow();
		myItem.SetActive(true);
	}

	public void CheckInstance(int indexInstance ){
		TotalLive--;
		charControl.Smile();
		// From zero, Instance leaves both counts at 2; the next two calls drop TotalLive to 1 and
		// respawn, bringing TotalInit to 4. After that nothing respawns, and the call that takes
		// TotalLive to 0 returns myItem and finishes two seconds later. Any index but 0 respawns
		// Clone2.
		if(TotalInit < 4){
			if(TotalLive < 2){
				if(indexInstance == 0){
					Instance1();
				}else{
					Instance2();
				}
			}
		}else if(TotalLive == 0){
			myItem.GetComponent<DrapItem>().StopMove(true);
			myItem.GetComponent<TweenManager>().MoveBackPositionDefault(true);
			Invoke ("DoneScreen", 2f);
		}
	}

	void DoneScreen()
	{
		finishsc.Finish();
	}
	// Update is called once per frame
	void Update () {

	}

	public void Instance1()
	{
		TotalLive++;
		TotalInit++;
		GameObject SpawnGame1 = Instantiate (Clone1, Clone1.transform.position, Quaternion.identity) as GameObject;
		// Copying the name drops the "(Clone)" suffix Unity adds to instantiated objects.
		SpawnGame1.gameObject.name = Clone1.name;
		SpawnGame1.SetActive (true);
	}
	public void Instance2()
	{
		TotalLive++;
		TotalInit++;
		GameObject SpawnGame2 = Instantiate (Clone2, Clone2.transform.position, Quaternion.identity) as GameObject;
		SpawnGame2.gameObject.name = Clone2.name;
		SpawnGame2.SetActive (true);
	}

	void PlayAudioItemShow()
	{
		// Plays only when IsSound is 0, the PlayerPrefs default.
		if(PlayerPrefs.GetInt("IsSound") == 0 && audioItemShow != null)
		{
			GetComponent<AudioSource>().clip = audioItemShow;
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		}
	}
}
