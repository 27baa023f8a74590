/*
 * A cleaning tool dragged over the face. Pressing it detaches it from mygui, moves mygui back to
 * its default position and sets Zoom to state 1. Releasing it before the job is done returns it to
 * mygui and sets state 2. Objects named nameClean that it overlaps fade by 0.01 alpha each physics
 * step, play a one-shot cleaning sound and are destroyed once faint. When none remain, Update
 * returns the tool, plays the finish feedback and after two seconds zooms back, then activates
 * NextItem one second later.
 */
using UnityEngine;

public class CleanFace : MonoBehaviour {
    public string nameClean;
    public AudioClip audioItemClean;
    public SoundEffect soundPlay;
    public EffDoneAction effManager;
    public Transform effTransform;
    public CharControl Char;
    public ActiveToPlay NextItem;
    public GameObject mygui;
    public Animator Zoom;
    private bool DoneAction;
    private bool check;
    // Use this for initialization
    void Start () {
	
	}
    void OnMouseDown()
    {
        if (Time.timeScale == 0) return;
        // Unparenting keeps mygui's tween from carrying the tool while it is dragged.
        transform.parent = null;
        mygui.GetComponent<TweenManager>().MoveBackPositionDefault(false);
        if (!DoneAction)
        {
            Zoom.SetInteger("state", 1);
        }
    }
    void OnMouseUp()
    {
        if (!DoneAction)
        {
            Zoom.SetInteger("state", 2);
            transform.parent = mygui.transform;
            GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
            mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
        }
    }
	// Update is called once per frame
	void Update () 
    {
        if (Time.timeScale == 0) return;
        // check is set only by a trigger hit, so the completion test waits until cleaning has
        // begun.
        if (check == true)
        {
            if (GameObject.Find(nameClean) == null)
            {
                GetComponent<Animator>().enabled = false;
                // DoneAction keeps later presses and releases from changing Zoom or resetting the
                // tool.
                DoneAction = true;
                check = false;
                transform.parent = mygui.transform;
                GetComponent<DrapItem>().StopMove(true);
                GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
                soundPlay.PlayAudioFinishAction();
                effManager.CreatEff(effTransform);
                Char.Smile();
                Invoke("Zoomback", 2f);
            }
        }
	}
    void Zoomback()
    {
        Zoom.SetInteger("state", 2);
        transform.parent = mygui.transform;
        GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
        mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
        Invoke("ActiveNext", 1f);
    }
    void ActiveNext()
    {
        // NextItem is optional; when it is unset, the chain simply ends.
        if(NextItem != null)NextItem.Active();
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == nameClean)
        {
            check = true;
            PlayAudioClean();
            Color temp = other.GetComponent<SpriteRenderer>().color;
            other.GetComponent<SpriteRenderer>().color = new Color(temp.r, temp.g, temp.b, temp.a - 0.01f);
            if (temp.a <= 0.3f)
            {
                // temp is the alpha from before this step, so starting at 1.0 the object goes on
                // about the 71st step.
                Destroy(other.gameObject);
            }
        }
    }
    void PlayAudioClean()
    {
        // Plays only if IsSound is 0, a clip is set and nothing is playing, so repeated trigger
        // steps don't restart the clip.
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioItemClean != null && GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().clip = audioItemClean;
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Play();
        }
    }

}
