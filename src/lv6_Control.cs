/*
 * Steps through the menus chaidau, trangdiem and thaydo, in that order. Each public step shows the
 * next GUI and destroys the one before it. The head zoom is driven through the Zoom animator's
 * integer state, with a sound for each change.
 */
using UnityEngine;



public class lv6_Control : MonoBehaviour {
	public GameObject gui_chaidau;
	public GameObject gui_trangdiem;
	public GameObject gui_thaydo;
	public GameObject Zoom;
	public AudioClip audioeff_show;
	public AudioClip audioeff_zoomin;
	public AudioClip audioeff_zoomout;
	// Use this for initialization
	void Start () {
		Show_Gui_Chaidau ();	
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void Show_Gui_Thaydo(){		
		PlayAudio (audioeff_show);
		gui_thaydo.SetActive (true);
		Destroy (gui_trangdiem);
	}
	void Show_Gui_Chaidau(){
		PlayAudio (audioeff_show);
		gui_chaidau.SetActive(true);
	}
	public void Show_Gui_Trangdiem()
	{
		gui_trangdiem.SetActive (true);
		Destroy (gui_chaidau);		
	}
	public void ZoomIn_Head()
	{
		PlayAudio (audioeff_zoomin);
		Zoom.GetComponent<Animator>().SetInteger("state",1);
	}
	public void ZoomOut_Head()
	{
		PlayAudio (audioeff_zoomout);
		int index=Zoom.GetComponent<Animator>().GetInteger("state");
		// States 0, 2 and 4 are left as they are, so zooming out switches to 2 only from another
		// state such as 1 or 3.
		if (index == 0 || index == 2 || index == 4) 
		{

		} else {
			Zoom.GetComponent<Animator>().SetInteger("state",2);			
		}
	}
	void PlayAudio(AudioClip a){
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();			
		} 
	}
}
