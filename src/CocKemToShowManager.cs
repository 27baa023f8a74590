/*
 * ShowWithIndex plays a sound, activates one entry of cockem and tweens grUICoc back.
 * Call_ShowIconToDecor waits 2.5 s, then destroys every cockem entry, tweens each active decor cup
 * in, and shows grUIOnghut and grUIKem.
 */
using UnityEngine;

public class CocKemToShowManager : MonoBehaviour {
	public GameObject[] cockem;
	public GameObject[] cockemTrangtri;
	public GameObject grUICoc;
	public GameObject grUIOnghut;
	public GameObject grUIKem;
	public AudioClip audioItemShow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void PlayAudioItemShow(){
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(audioItemShow != null){
				GetComponent<AudioSource>().clip = audioItemShow;
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().loop = false;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	public void ShowWithIndex(int index){
		PlayAudioItemShow();
		cockem[index].SetActive(true);
		grUICoc.GetComponent<TweenManager>().MoveBackPositionDefault(true);
	}
	public void Call_ShowIconToDecor(){
		Invoke("ShowIconToDecor", 2.5F);
	}
	void ShowIconToDecor(){
		// cockemTrangtri is indexed with cockem's index, so it must be at least as long as cockem.
		for(int i = 0 ; i < cockem.Length ; i ++){
			Destroy(cockem[i].gameObject);
			if(cockemTrangtri[i].activeInHierarchy){
				cockemTrangtri[i].GetComponent<TweenManager>().MoveToNewPosition(false);
			}
		}
		grUIOnghut.SetActive(true);
		grUIKem.SetActive(true);
	}
}
