/*
 * Collects the scene-navigation handlers that other objects reach by name through SendMessage,
 * which is why most are private. Nearly every handler returns at once while the game is paused
 * (timeScale 0). The handlers record progress in PlayerPrefs before loading a scene:
 * "UnlockLevelN" flags that CheckActive reads, "IsPlayGameNext", and "Scene" for the Loading
 * scene. Ad calls go through MyAdsManager.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour {

	#region Use this for initialization

	void Awake(){
	}

	void Start () {
	}

	void Update () {	
	}

	#endregion

	#region Quit Game

	/// <summary>
	/// The time scale is set back to 1 before quitting.
	/// </summary>
	void QuitGame(){
		Time.timeScale=1;
		Application.Quit();
	}

	#endregion

	#region Hide Banner

	void HideBanner(){
		MyAdsManager.HideBanner();
	}

	#endregion
	#region Show More Game

	void MoreGame(){
		MyAdsManager.ShowMoreGame();
	}

	#endregion

	#region Home

	void Home(){
		if(Time.timeScale==0){
			return;
		}
		print("home");
		MyAdsManager.HideBanner();
		Application.LoadLevel("Home");
	}

	#endregion

	#region Load Game

	/// <summary>
	/// Play hides the banner and then defers to LoadChoose, which still respects the pause check.
	/// </summary>
	void Play(){
		MyAdsManager.HideBanner();
		LoadChoose();
	}
	/// <summary>
	/// Level 1 is always marked unlocked before the level selection opens, and an interstitial ad
	/// is shown first.
	/// </summary>
	void LoadChoose(){
		if(Time.timeScale==0){
			return;
		}
		MyAdsManager.HideBanner();
		MyAdsManager.ShowInterStitial();
		PlayerPrefs.SetInt("UnlockLevel1",1);
		Application.LoadLevel("SelectLevel");
	}
	/// <summary>
	/// Public, unlike the other handlers, so it can be called directly as well as by message.
	/// </summary>
	public void LoadMap(){
		if(Time.timeScale==0){
			return;
		}
		MyAdsManager.HideBanner();
		PlayerPrefs.SetInt("UnlockLevel1",1);
		Application.LoadLevel("Map");
	}

	#endregion

	#region playdone

	/// <summary>
	/// Each PlayDoneN follows one pattern: it marks level N+1 as next, unlocks it, and returns to
	/// SelectLevel. For example, PlayDone3 writes IsPlayGameNext 4 and UnlockLevel4 1.
	/// </summary>
	void PlayDone1(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",2);
		PlayerPrefs.SetInt("UnlockLevel2",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone2(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",3);
		PlayerPrefs.SetInt("UnlockLevel3",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone3(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",4);
		PlayerPrefs.SetInt("UnlockLevel4",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone4(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",5);
		PlayerPrefs.SetInt("UnlockLevel5",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone5(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",6);
		PlayerPrefs.SetInt("UnlockLevel6",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone6(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",7);
		PlayerPrefs.SetInt("UnlockLevel7",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone7(){
		if(Time.timeScale==0){
			return;
		}
		// Here a stored IsPlayGameNext of -1 is kept rather than overwritten with 8; the unlock
		// still happens.
		if(PlayerPrefs.GetInt("IsPlayGameNext")!=-1){
			PlayerPrefs.SetInt("IsPlayGameNext",8);
		}
		PlayerPrefs.SetInt("UnlockLevel8",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone8(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",9);
		PlayerPrefs.SetInt("UnlockLevel9",1);
		Application.LoadLevel("SelectLevel");
	}
	void PlayDone9(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",10);
		PlayerPrefs.SetInt("UnlockLevel10",1);
		Application.LoadLevel("SelectLevel");
	}
	/// <summary>
	/// After the last level the next level wraps to 1 and control goes to Home, which hides the
	/// banner and loads the Home scene.
	/// </summary>
	void PlayDone10(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGameNext",1);
		Home();
	}
	#endregion

	#region public void PlayGame and Replay Game

	////play
	void PlayGame1(){
		// Levels 1 and 2 also set an "IsPlayGameN" flag; from level 3 on only the unlock flag is
		// written.
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGame1",1);
		PlayerPrefs.SetInt("UnlockLevel1",1);
		// While MyAdsManager reports fewer than 10 ads shown, the level goes through the Loading
		// scene, and "Scene" holds the level number. For example, a count of 3 stores Scene 1 and
		// loads "Loading". A count of 10 or more loads "Play1" directly.
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",1);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play1");
		}

	}
	void PlayGame2(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("IsPlayGame2",1);
		PlayerPrefs.SetInt("UnlockLevel2",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",2);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play2");
		}
	}
	void PlayGame3(){
		if(Time.timeScale==0){
			return;
		}
		// Same flow as the earlier levels, with level 3 as the number stored in "Scene".
		PlayerPrefs.SetInt("UnlockLevel3",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",3);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play3");
		}
	}
	void PlayGame4(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel4",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",4);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play4");
		}
	}
	void PlayGame5(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel5",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",5);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play5");
		}
	}
	void PlayGame6(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel6",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",6);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play6");
		}
	}

	void PlayGame7(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel7",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",7);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play7");
		}
	}
	void PlayGame8(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel8",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",8);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play8");
		}
	}
	void PlayGame9(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel9",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",9);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play9");
		}
	}
	void PlayGame10(){
		if(Time.timeScale==0){
			return;
		}
		PlayerPrefs.SetInt("UnlockLevel10",1);
		if(MyAdsManager.GetNumAdsShow()<10){
			MyAdsManager.HideBanner();
			PlayerPrefs.SetInt("Scene",10);
			Application.LoadLevel("Loading");
		}else{
			Application.LoadLevel("Play10");
		}
	}
	////replay

	void ReplayGame1(){
		// Each replay handler reloads its Play scene directly, with no unlock write and no ad
		// check.
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play1");
	}
	void ReplayGame2(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play2");
	}
	void ReplayGame3(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play3");
	}
	void ReplayGame4(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play4");
	}
	void ReplayGame5(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play5");
	}
	void ReplayGame6(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play6");
	}
	void ReplayGame7(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play7");
	}
	void ReplayGame8(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play8");
	}
	void ReplayGame9(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play9");
	}
	void ReplayGame10(){
		if(Time.timeScale==0){
			return;
		}
		Application.LoadLevel("Play10");
	}
	#endregion
}
