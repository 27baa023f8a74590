/*
 * MoveToXepdo tweens the character to a fixed spot over one second, and half a second after
 * arriving calls MoveToKe on the held item. CallMoveBack sometimes smiles first, then tweens the
 * character home; when that tween completes, the character stands and controlxepdo is asked for
 * the next item.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class Char_Xepdo : MonoBehaviour {

    public Transform myhand;
    public ControlXepdo controlxepdo;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void MoveToXepdo()
    {
        TweenParms p = new TweenParms();
        p.Prop("localPosition", new Vector3(1.82f, 0.957f, 0));
        p.Prop("localScale", new Vector3(0.5f, 0.5f, 0));
        HOTween.To(this.transform, 1f, p);
        Invoke("Xepdo", 1.5f);
    }
    public void CallMoveBack()
    {
        // indexGr is 0 or 1; on 1 the smile gets two seconds before the walk back.
        int indexGr = Random.Range(0, 2);
        if (indexGr == 1)
        {
            GetComponent<CharControl>().Smile();
            Invoke("MoveToDefault", 2f);
        }
        else
        {
            MoveToDefault();
        }
    }
    void MoveToDefault()
    {
        TweenParms p = new TweenParms();
        p.Prop("localPosition", new Vector3(1.86f, 0, 0));
        p.Prop("localScale", new Vector3(0.7f, 0.7f, 0));
        HOTween.To(this.transform, 1f, p).ApplyCallback(CallbackType.OnComplete, CallFindItem);
    }
    void CallFindItem()
    {
        GetComponent<CharControl>().Stand();
        controlxepdo.Find();
    }
    void Xepdo()
    {
        // The held item must be myhand's first child and carry DrapItemXepdo.
        GameObject clickItem = myhand.transform.GetChild(0).gameObject;
        clickItem.GetComponent<DrapItemXepdo>().MoveToKe();
    }
}
