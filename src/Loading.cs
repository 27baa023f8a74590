/*
 * Hides the banner on start. When Next runs, it loads the play scene chosen by the saved Scene
 * value.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MyAdsManager.HideBanner ();

	}
	void ShowInterStitial()
	{
		if (MyAdsManager.GetNumAdsShow () < 10) {
			MyAdsManager.ShowInterStitial ();
		
		}
		// Next is scheduled whether or not an ad was shown, so the scene still loads when the cap
		// is reached or no ad is ready.
		Invoke ("Next", 0.02f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void Next()
	{
		// Scene values 0 to 10 map to Play0 to Play10, and any other value loads nothing. A
		// missing key reads as 0.
		if (PlayerPrefs.GetInt ("Scene") == 0) {
			Application.LoadLevel("Play0");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 1) {
			Application.LoadLevel("Play1");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 2) {
			Application.LoadLevel("Play2");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 3) {
			Application.LoadLevel("Play3");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 4) {
			Application.LoadLevel("Play4");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 5) {
			Application.LoadLevel("Play5");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 6) {
			Application.LoadLevel("Play6");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 7) {
			Application.LoadLevel("Play7");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 8) {
			Application.LoadLevel("Play8");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 9) {
			Application.LoadLevel("Play9");
		}
		else if (PlayerPrefs.GetInt ("Scene") == 10) {
			Application.LoadLevel("Play10");
		}
	}

	void OnDestroy()
	{
	}
}
