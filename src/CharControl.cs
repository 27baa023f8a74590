/*
 * Drives the character's Animator through its integer "state" parameter (0 stand, 1 smile, 2 sad,
 * 3 holding) and plays a matching clip on the same object's AudioSource; only Smile returns to
 * standing by itself, after two seconds.
 */
using UnityEngine;

public class CharControl : MonoBehaviour
{
	public AudioClip[] audio_smile;
	public AudioClip audio_sad;
	public AudioClip[] audio_waiting;


	void Start()
	{

	}


	void Update()
	{
		
	}
	
	//state animation số 1 để chơi cảm xúc vui vẻ
	public void Smile(){
		PlayAudioSmile ();
		GetComponent<Animator> ().SetInteger ("state", 1);
		// Invoke finds Stand by its name string, so renaming Stand stops the return to idle.
		Invoke ("Stand",2f);
	}
	//state animation số 2 để chơi animation buồn bã nếu sai ý
	public void Sad(){
		PlayAudioSad ();
		GetComponent<Animator> ().SetInteger ("state", 2);
	}
	
	//đứng vô hồn
	public void Stand () {
		GetComponent<Animator> ().SetInteger ("state", 0);
	}

	//giữ item
	public void Holding(){
		GetComponent<Animator> ().SetInteger ("state", 3);
	}

	// âm thanh
	void PlayAudioSmile () {
		// The integer Range excludes its upper bound, so three clips give index 0, 1 or 2.
		int random = Random.Range (0, audio_smile.Length);
		// Sound plays only while "IsSound" is 0, and an unset key also reads as 0.
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_smile[random] != null) {
			GetComponent<AudioSource> ().clip = audio_smile [random];
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}        
	}
	
	void PlayAudioSad () {
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_sad != null) {
			GetComponent<AudioSource> ().clip = audio_sad;
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}     
	}
	
	void PlayAudioWaiting () {
		int random = Random.Range (0, audio_waiting.Length);
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_waiting[random] != null) {
			GetComponent<AudioSource> ().clip = audio_waiting [random];
			GetComponent<AudioSource> ().volume = 1;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}         
	}
}
