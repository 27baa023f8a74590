/*
 * Both actions clear the pause by unmuting audio and setting timeScale to 1. QuitGame then quits.
 * ContinueGame re-enables every GraphicRaycaster it finds, shows the banner if ShowBanner is set,
 * and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogQuit : MonoBehaviour {
	public bool ShowBanner;
	GraphicRaycaster[] gr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void QuitGame(){
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.Quit();
	}
	public void ContinueGame(){
		gr = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
		if(gr != null){
			foreach(GraphicRaycaster raycaster in gr){
				raycaster.enabled = true;
			}
		}
		AudioListener.pause = false;
		Time.timeScale = 1;
		if(ShowBanner){
			MyAdsManager.ShowBanner();
		}
		this.gameObject.SetActive(false);
	}
}
