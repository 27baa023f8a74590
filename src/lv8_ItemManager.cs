/*
 * Steps a drink-making screen through its items. Each public Call_ method schedules the next step
 * after a delay. The delayed method plays the show sound, activates the next object, and destroys
 * or tweens away the previous one. The chain runs from Coc1 and Batda through four fruit groups,
 * Milk and Maysay to MaysayDone, and ends by showing UICocSelect.
 */
using UnityEngine;

public class lv8_ItemManager : MonoBehaviour {
	public AudioClip audioItemShow;
	public GameObject Coc1;
	public GameObject Batda;
	public GameObject GrGotTraicay1;
	public GameObject GrGotTraicay2;
	public GameObject GrGotTraicay3;
	public GameObject GrGotTraicay4;
	public GameObject Milk;
	public GameObject Maysay;
	public GameObject MaysayDone;
	public GameObject UICocSelect;
	public GameObject UIKemSelect;

	// Use this for initialization
	void Start () {
		StartScreen ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void StartScreen(){
		Coc1.SetActive (true);	
		Batda.SetActive (true);
		PlayAudioItemShow ();
	}
	void PlayAudioItemShow(){
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioItemShow !=null) {
			GetComponent<AudioSource>().clip=audioItemShow;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();			
		} 
	}
	public void Call_ShowGrTraicay1(){
		Invoke ("ShowGrTraicay1", 1f);
	}
	void ShowGrTraicay1(){
		PlayAudioItemShow ();
		GrGotTraicay1.SetActive (true);
		// Batda tweens back to its default position as the first fruit group appears.
		Batda.GetComponent<TweenManager> ().MoveBackPositionDefault (true);			
	}
	public void Call_ShowGrTraicay2(){
		Invoke ("ShowGrTraicay2", 2.5f);
	}
	void ShowGrTraicay2(){
		PlayAudioItemShow ();
		GrGotTraicay2.SetActive (true);
		// Each later fruit step destroys the group before it, so running the steps in order 1 to 4
		// leaves only the newest group on screen.
		Destroy (GrGotTraicay1);		
	}
	public void Call_ShowGrTraicay3(){
		Invoke ("ShowGrTraicay3", 2.5f);
	}
	void ShowGrTraicay3(){
		PlayAudioItemShow ();
		GrGotTraicay3.SetActive (true);
		Destroy (GrGotTraicay2);		
	}
	public void Call_ShowGrTraicay4(){
		Invoke ("ShowGrTraicay4", 2.5f);
	}
	void ShowGrTraicay4(){
		PlayAudioItemShow ();
		GrGotTraicay4.SetActive (true);
		Destroy (GrGotTraicay3);		
	}
	public void Call_ShowMilk(){
		// The fourth group tweens away at 2.5 seconds, and Milk appears one second later, at 3.5
		// seconds.
		Invoke ("DestroyGrTraicay4",2.5f);		
		Invoke ("ShowMilk",3.5f);				
	}
	void DestroyGrTraicay4(){
		GrGotTraicay4.GetComponent<TweenManager> ().MoveToNewPosition (true);		
	}
	void ShowMilk(){
		PlayAudioItemShow ();
		Milk.SetActive (true);
	}
	public void Call_ShowMaysay(){
		Invoke ("DestroyMilk",2.5f);		
		Invoke ("ShowMaysay",3.5f);				
	}
	void DestroyMilk(){
		Milk.GetComponent<TweenManager> ().MoveBackPositionDefault (true);		
	}
	void ShowMaysay(){
		PlayAudioItemShow ();
		Maysay.SetActive (true);
	}
	public void Call_ShowMaysayDone(){
		Invoke ("ShowMaysayDone",2.5f);		
	}
	void ShowMaysayDone(){		
		MaysayDone.SetActive (true);
		// Maysay is swapped for MaysayDone before UICocSelect is shown.
		Destroy (Maysay);				
		PlayAudioItemShow ();
		UICocSelect.SetActive (true);
	}

}
