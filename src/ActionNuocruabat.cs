/*
 * Three seconds after start, Done reveals myItem, plays the finish sound, spawns an effect here,
 * calls control.Call_ActiveMiengruabat and then destroys this object.
 */
using UnityEngine;

public class ActionNuocruabat : MonoBehaviour {

    public GameObject myItem;
    public SoundEffect soundplay;
    public EffDoneAction effManager;
    public Lv5_Control control;
    // Use this for initialization
    void Start()
    {
        Invoke("Done", 3f);
    }
    void Update()
    {

    }
    void Done()
    {
        myItem.SetActive(true);
        soundplay.PlayAudioFinishAction();
        effManager.CreatEff(this.transform);
        control.Call_ActiveMiengruabat();
        Destroy(this.gameObject);
    }
}
