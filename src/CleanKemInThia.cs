/*
 * On contact with Target, this removes KemChil, disables its own collider, sends Parent back to
 * its default spot and sets Target's animator to state 1 or 2 according to indexTargetAction. One
 * second later, Done makes the character smile. With index 0 it shows and activates ThiaNext; with
 * any other value it scales Parent to zero, moves Target back and calls
 * cleanCtrl.Call_ShowGuiAndNext. Finish destroys Parent in both cases.
 */
using UnityEngine;

public class CleanKemInThia : MonoBehaviour {
    public Collider2D Target;
    public GameObject KemChil;
    public GameObject Parent;
    public GameObject ThiaNext;
    public CharControl charControl;
    public int indexTargetAction;
    public CleanKem_CheckShowGui cleanCtrl;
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
            Destroy(KemChil.gameObject);
            // Disabling the collider prevents a second trigger from scheduling Done twice.
            this.GetComponent<Collider2D>().enabled = false;
            Parent.GetComponent<DrapItem>().StopMove(false);
            Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff();
            if (indexTargetAction == 0)
            {
                Target.GetComponent<Animator>().SetInteger("state", 1);
            }
            else
            {
                Target.GetComponent<Animator>().SetInteger("state", 2);
            }
            Invoke("Done", 1f);
        }

    }
    void Done()
    {
        charControl.Smile();
        if (indexTargetAction == 0)
        {
            ThiaNext.SetActive(true);
            Finish();
        }
        else
        {
            Parent.transform.localScale = new Vector3(0, 0, 0);
            Target.GetComponent<TweenManager>().MoveBackPositionDefault(true);
            Finish();
        }
    }
    void Finish()
    {
        if (indexTargetAction == 0)
        {
            ThiaNext.GetComponent<ActiveToPlay>().Active();
        }
        else
        {
            cleanCtrl.Call_ShowGuiAndNext();
        }
        Destroy(Parent.gameObject);
    }
}
