/*
 * When the Target collider enters, this sets DoneAction, destroys Target's object, shows and
 * tweens Hand, activates MyItemClone, and reattaches Parent to mygui at its default position with
 * dragging stopped.
 */
using UnityEngine;

public class CleanKem : MonoBehaviour {
    public Collider2D Target;
    public GameObject MyItemClone;
    public Animator Zoom;
    public GameObject Hand;
    public GameObject Parent;
    public GameObject mygui;
    public bool DoneAction;
    private bool check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            // CleanKem_CheckShowGui reads DoneAction to skip its zoom and GUI reset on release.
            DoneAction = true;
            Destroy(other.gameObject);
            Hand.SetActive(true);
            Hand.GetComponent<TweenManager>().MoveToNewPosition(false);
            MyItemClone.SetActive(true);
            MyItemClone.GetComponent<ActiveToPlay>().Active();
            Parent.transform.parent = mygui.transform;
            Parent.GetComponent<DrapItem>().StopMove(true);
            Parent.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
        }

    }
}
