/*
 * DoNuocTraicayVoCoc calls Run on this object. Run disables the collider and sets the Animator
 * "state" to 1, and PlayAudio loops audiorun. Done stops that clip, shows BinhnuocTraicay and
 * CocKemTrangtri, tweens Maysay to its new position, has grkemManager schedule the decor icons and
 * destroys this object.
 */
using UnityEngine;

public class CocKem : MonoBehaviour {
	public GameObject BinhnuocTraicay;
	public GameObject CocKemTrangtri;
	public CharControl charcontrol;
	public EffDoneAction effManager;
	public AudioClip audiorun;
	public GameObject Maysay;
	public CocKemToShowManager grkemManager;
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void Run(){
		// Turning the collider off first keeps a second drop from triggering Run again.
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Animator>().SetInteger("state",1);
	}
	public void Done(){
		GetComponent<AudioSource>().Stop();
		effManager.CreatEff(transform);
		charcontrol.Smile();
		BinhnuocTraicay.SetActive(true);
		CocKemTrangtri.SetActive(true);
		Maysay.GetComponent<TweenManager>().MoveToNewPosition(true);
		grkemManager.Call_ShowIconToDecor();
		Destroy(this.gameObject);
	}
	public void PlayAudio(){
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(audiorun != null){
				GetComponent<AudioSource>().clip = audiorun;
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
