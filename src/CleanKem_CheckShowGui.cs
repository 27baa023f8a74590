/*
 * Handles press and release for a draggable item tied to CleanKem. A press detaches Parent, sets
 * its animator to state 1, moves mygui back and, until cleanControl is done, sets Zoom to state 3.
 * A release before that puts Parent back and sets Zoom to state 4. Call_ShowGuiAndNext sets Zoom
 * to state 4, moves mygui to its new position and activates NextItem one second later.
 */
using UnityEngine;

public class CleanKem_CheckShowGui : MonoBehaviour {

    public GameObject mygui;
    public Animator Zoom;
    public GameObject Parent;
    public CleanKem cleanControl;
    public ActiveToPlay NextItem;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (Time.timeScale == 0) return;
        Parent.transform.parent = null;
        Parent.GetComponent<Animator>().SetInteger("state", 1);
        mygui.GetComponent<TweenManager>().MoveBackPositionDefault(false);
        if (!cleanControl.DoneAction)
        {
            Zoom.SetInteger("state", 3);
        }
    }
    void OnMouseUp()
    {
        if (!cleanControl.DoneAction)
        {
            Parent.transform.parent = mygui.transform;
            Parent.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
            mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
            Zoom.SetInteger("state", 4);
        }
    }
    void Next()
    {
        NextItem.Active();
    }
    public void ShowGui()
    {
        mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
    }
    public void Call_ShowGuiAndNext()
    {
        Zoom.SetInteger("state", 4);
        ShowGui();
        Invoke("Next", 1f);
    }
}
