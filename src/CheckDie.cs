/*
 * Counts how long the Target collider stays inside this trigger. After two seconds in total it
 * disables its own collider and animator, reports index to giancontrol, and tweens itself four
 * units down over four seconds, spinning 720 degrees and shrinking, before destroying itself.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class CheckDie : MonoBehaviour {

    public Collider2D Target;
    public int index;
    public GianControl giancontrol;
    private float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            // time is never reset, so separate visits by Target add up toward the two-second
            // limit.
            time += Time.deltaTime;
            if (time >= 2)
            {
                this.GetComponent<Collider2D>().enabled = false;
                this.GetComponent<Animator>().enabled = false;
                Die();
            }
        }
    }
    void Die()
    {
        giancontrol.CheckInstance(index);

        TweenParms p = new TweenParms();
        p.Prop("position", this.transform.position - new Vector3(0, 4f, 0));
        p.Prop("rotation", new Vector3(0, 0, 720f), true);
        p.Prop("localScale", new Vector3(0.8f, 0.8f, 1f));
        HOTween.To(this.transform, 4f, p).ApplyCallback(CallbackType.OnComplete, CallDestroy);
    }
    void CallDestroy()
    {
        Destroy(this.gameObject);
    }
}
