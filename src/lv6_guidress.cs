/*
 * Switches between four dress groups, gr1 to gr4. Each ShowGUI method zooms, plays the show sound,
 * activates its group and tweens it to its new position. It then hides the first other group it
 * finds active and tweens that group back. Groups 1 to 3 zoom in on the body (state 3), while
 * group 4 zooms out (state 4).
 */
using UnityEngine;


public class lv6_guidress : MonoBehaviour {
	public GameObject gr1;
	public GameObject gr2;
	public GameObject gr3;
	public GameObject gr4;
	public AudioClip audioeff_show;
	public AudioClip audioeff_zoomin;
	public AudioClip audioeff_zoomout;
	public GameObject Zoom;
	public Transform canvas;
	
	// Use this for initialization
	void Start () {
		
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void ShowGUI1(){
	
		ZoomIn_Body ();
		PlayAudio (audioeff_show);
		gr1.SetActive (true);
		gr1.GetComponent<TweenManager>().MoveToNewPosition(false);
		// This is an else-if chain, so only the first other active group is hidden and tweened
		// back on each call.
		if (gr2.activeInHierarchy) {
			gr2.SetActive(false);	
			gr2.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		} else if (gr3.activeInHierarchy) {
			gr3.SetActive(false);					
			gr3.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}
		else if (gr4.activeInHierarchy) {
			gr4.SetActive(false);					
			gr4.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}

	}
	void ShowGUI2(){

		ZoomIn_Body ();
		PlayAudio (audioeff_show);
		gr2.SetActive (true);
		gr2.GetComponent<TweenManager>().MoveToNewPosition(false);

		if (gr1.activeInHierarchy) {
			gr1.SetActive(false);					
			gr1.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		} 
		else if (gr3.activeInHierarchy) {
			gr3.SetActive(false);					
			gr3.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}
		else if (gr4.activeInHierarchy) {
			gr4.SetActive(false);					
			gr4.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}
		
		
	}
	void ShowGUI3(){

		ZoomIn_Body ();
		PlayAudio (audioeff_show);
		gr3.SetActive (true);
		gr3.GetComponent<TweenManager>().MoveToNewPosition(false);

		if (gr2.activeInHierarchy) {
			gr2.SetActive(false);					
			gr2.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		} 
		else if (gr1.activeInHierarchy) {
			gr1.SetActive(false);					
			gr1.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}
		else if (gr4.activeInHierarchy) {
			gr4.SetActive(false);					
			gr4.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}
		
		
	}
	/// <summary>
	/// Unlike the other three, this zooms out before showing its group.
	/// </summary>
	void ShowGUI4(){

		ZoomOut_Body ();
		PlayAudio (audioeff_show);
		gr4.SetActive (true);
		gr4.GetComponent<TweenManager>().MoveToNewPosition(false);

		if (gr2.activeInHierarchy) {
			gr2.SetActive(false);					
			gr2.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		} 
		else if (gr3.activeInHierarchy) {
			gr3.SetActive(false);					
			gr3.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}
		else if (gr1.activeInHierarchy) {
			gr1.SetActive(false);					
			gr1.GetComponent<TweenManager>().MoveBackPositionDefault(false);

		}		
		
	}
	
	public void ZoomIn_Body()
	{
		PlayAudio (audioeff_zoomin);
		// Sets state 3 whatever the current state is.
		Zoom.GetComponent<Animator>().SetInteger("state",3);
	}
	/// <summary>
	/// As with the head zoom, states 0, 2 and 4 stay unchanged. From state 3 this moves to 4, but
	/// after a head zoom-out to 2 it stays at 2.
	/// </summary>
	public void ZoomOut_Body()
	{
		PlayAudio (audioeff_zoomout);
		int index=Zoom.GetComponent<Animator>().GetInteger("state");
		if (index == 0 || index == 2 || index == 4) 
		{
			
		} else {
			Zoom.GetComponent<Animator>().SetInteger("state",4);			
		}
	}
	/// <summary>
	/// Plays only when the IsSound preference is 0 and a clip is given. Each call replaces the
	/// clip, so in ShowGUI the show sound restarts the source right after the zoom sound.
	/// </summary>
	void PlayAudio(AudioClip a){
		if (PlayerPrefs.GetInt("IsSound") == 0 && a !=null) {
			GetComponent<AudioSource>().clip=a;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Play();			
		} 
	}
}
