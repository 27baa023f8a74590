/*
 * Walks the character through a series of trips, one per indexMove. Move tweens it to posTarget,
 * MoveDone hangs the held item on dayphoi, MoveBack tweens it home, and MoveBackDone advances
 * indexMove and asks control to find the next item. The home position and scale are captured in
 * Start. posTarget, posTargetEnd, localDirectBegin and timemove are all read with the same
 * indexMove.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class CharMovePhoido : MonoBehaviour {

    public Vector3[] posTarget;
    public Vector3[] posTargetEnd;
    public float[] localDirectBegin;
    public float[] timemove;
    public Transform HandBoxContain;
    private Vector3 localposdf;
    private Vector3 localscaledf;
    public ControlPhoido control;
    public SoundEffect soundplay;
    public EffDoneAction effManager;
    public Transform dayphoi;
    private int indexMove;
    // Use this for initialization
    void Start()
    {
        localposdf = this.transform.localPosition;
        localscaledf = this.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Move()
    {
        // Multiplying x scale by localDirectBegin, for example -1, mirrors the sprite before the
        // walk starts.
        this.transform.localScale = new Vector3(this.transform.localScale.x * localDirectBegin[indexMove], this.transform.localScale.y, this.transform.localScale.z);
        TweenParms p = new TweenParms();
        p.Prop("localPosition", posTarget[indexMove]);
        // The false argument makes this an absolute target scale of 0.45, keeping the direction's
        // sign.
        p.Prop("localScale", new Vector3(0.45f * localDirectBegin[indexMove], 0.45f, 1f), false);
        HOTween.To(this.transform, timemove[indexMove], p).ApplyCallback(CallbackType.OnComplete, MoveDone);
    }
    void MoveDone()
    {
        // Expects the carried item to be the first child of HandBoxContain.
        GameObject clickItem = HandBoxContain.transform.GetChild(0).gameObject;

        clickItem.GetComponent<DrapDressToChar>().SetPosIndayphoi(posTargetEnd[indexMove], "Default", indexMove, dayphoi.transform);
        // The integer Random.Range excludes its top value, so indexGr is 0 or 1 with even odds: 0
        // gives a smile and a 2.5 s pause, 1 gives the finish sound and a 1 s pause.
        int indexGr = Random.Range(0, 2);
        effManager.CreatEff(clickItem.transform);
        if (indexGr == 0)
        {
            GetComponent<CharControl>().Smile();
            Invoke("MoveBack", 2.5f);
        }
        else
        {
            soundplay.PlayAudioFinishAction();
            Invoke("MoveBack", 1f);
        }
    }
    void MoveBack()
    {
        // Taking the absolute x scale undoes any mirroring from Move before the tween back to
        // localscaledf.
        this.transform.localScale = new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, this.transform.localScale.z);
        TweenParms p = new TweenParms();
        p.Prop("localPosition", localposdf);
        p.Prop("localScale", localscaledf, false);
        HOTween.To(this.transform, timemove[indexMove], p).ApplyCallback(CallbackType.OnComplete, MoveBackDone);
    }
    void MoveBackDone()
    {
        indexMove++;
        control.Find();
    }
}
