/*
 * Run sets the Animator "state" to 1, PlayAudioMilk starts a looping clip, and Done stops that
 * clip, shows Coc3 and milk, spawns an effect, makes the character smile, asks the item manager to
 * show Maysay and destroys this object.
 */
using UnityEngine;

public class Coc2 : MonoBehaviour {
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charcontrol;
	public GameObject milk;
	public GameObject Coc3;
	public lv8_ItemManager itemManager;
	public AudioClip audiomilkeff;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Run(){
		GetComponent<Animator>().SetInteger("state",1);
	}
	public void Done(){
		GetComponent<AudioSource>().Stop();
		Coc3.SetActive(true);
		effManager.CreatEff(transform);
		charcontrol.Smile();
		milk.SetActive(true);
		itemManager.Call_ShowMaysay();
		Destroy(gameObject);
	}

	public void PlayAudioMilk(){
		// Sound plays only when "IsSound" is 0, which is also what GetInt returns for an unset
		// key.
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(audiomilkeff != null){
				GetComponent<AudioSource>().clip = audiomilkeff;
				GetComponent<AudioSource>().volume = 1;
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
