/*
 * Plays a looping water clip while an action runs; Done then stops that clip, plays the finish
 * sound, spawns an effect at effTransform, calls napchua.Close and
 * control.Call_ActivePower_Button, reveals myItem and destroys this object.
 */
using UnityEngine;

public class ActionNuocxa : MonoBehaviour {

    public GameObject myItem;
    public SoundEffect SoundPlay;
    public EffDoneAction effManager;
    public Transform effTransform;
    public Lv4_ControlActive control;
    public NapchuaNuocxa napchua;
    public AudioClip audiowater;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    public void PlayAudioWater()
    {
        // Plays only when the IsSound preference reads 0 and a clip is assigned; the clip loops
        // until Done stops it.
        if (PlayerPrefs.GetInt("IsSound") == 0 && audiowater != null)
        {
            this.GetComponent<AudioSource>().clip = audiowater;
            this.GetComponent<AudioSource>().volume = 1f;
            this.GetComponent<AudioSource>().loop = true;
            this.GetComponent<AudioSource>().Play();
        }
    }

    void Done()
    {
        // Stopping first ends the looping water clip before this object is destroyed.
        this.GetComponent<AudioSource>().Stop();
        SoundPlay.PlayAudioFinishAction();
        effManager.CreatEff(effTransform.transform);
        napchua.Close();
        control.Call_ActivePower_Button();
        myItem.SetActive(true);
        Destroy(this.gameObject);
    }
}
