/*
 * While the item overlaps objects named nameClean, each physics step lowers their alpha and
 * destroys them, with an effect, once they are faint. Update then notices when no object with that
 * name remains. It marks DoneAction, returns the item to the GUI and plays the finish feedback.
 * After two seconds it sets Zoom back, and one second later it swaps gui1 for gui2.
 */
using UnityEngine;

public class CleanDauan : MonoBehaviour {
    public string nameClean;
    public SoundEffect soundPlay;
    public EffDoneAction effManager;
    public Transform effTransform;
    public CharControl Char;
    public GameObject effDoneStep;
    public GameObject Parent;
    public Animator Zoom;
    public GameObject gui2;
    public GameObject gui1;
    public bool DoneAction;
    private bool check;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Time.timeScale == 0) return;

        if (check==true)
        {
            // GameObject.Find sees only active objects, so this passes once no active object with
            // that name is left.
            if (GameObject.Find(nameClean) == null)
            {
                DoneAction = true;
                check = false;
                Parent.GetComponent<CheckShowGui>().BackOnGui();
                soundPlay.PlayAudioFinishAction();
                effManager.CreatEff(effTransform);
                Char.Smile();
                Invoke("Zoomback", 2f);
            }
        }
    }
    void Zoomback()
    {
        Zoom.SetInteger("state", 4);
        Invoke("NextGr", 1f);
    }
    void NextGr()
    {
        gui2.SetActive(true);
        Destroy(gui1);
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == nameClean)
        {
            check = true;
            Color temp = other.GetComponent<SpriteRenderer>().color;
            other.GetComponent<SpriteRenderer>().color = new Color(temp.r, temp.g, temp.b, temp.a - 0.01f);
            // temp holds the alpha from before this step's decrement, so from 1.0 the object is
            // destroyed on about the 71st step.
            if (temp.a <= 0.3f)
            {
                Instantiate(effDoneStep, other.transform.position, Quaternion.identity);
                Destroy(other.gameObject);
            }
        }
    }
}
