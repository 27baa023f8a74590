/*
 * A draggable item that, when it touches its Target collider, stops being dragged, snaps to a
 * fixed local position and switches its Animator to state 2. PlayAudioWater loops a water clip and
 * StopAudio ends it. DoneAction plays the finish sound, spawns an effect, makes the character
 * smile and asks grItem to remove the item.
 */
using UnityEngine;

public class Binhnuoc : MonoBehaviour {

    public Collider2D Target;
    public SoundEffect SoundPlay;
    public EffDoneAction effManager;
    public Transform effTransform;
    public CharControl Char;
    public GrItemManager grItem;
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
        if (PlayerPrefs.GetInt("IsSound") == 0 && audiowater != null)
        {
            this.GetComponent<AudioSource>().clip = audiowater;
            this.GetComponent<AudioSource>().volume = 1f;
            this.GetComponent<AudioSource>().loop = true;
            this.GetComponent<AudioSource>().Play();
        }
    }
    public void StopAudio()
    {
        this.GetComponent<AudioSource>().Stop();
    }
    public void DoneAction()
    {
        SoundPlay.PlayAudioFinishAction();
        effManager.CreatEff(effTransform);
        Char.Smile();
        grItem.DestroyItemBinhnuoc();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            this.GetComponent<DrapItem>().StopMove(true);
            // The Animator is enabled only here, so state 2 takes effect once the hit happens.
            this.GetComponent<Animator>().enabled = true;
            // A fixed local point, so the animation starts from the same place every time.
            this.transform.localPosition = new Vector3(0.46f, -1.38f, 0);
            this.GetComponent<Animator>().SetInteger("state", 2);
        }
    }
}
