/*
 * On contact with Target, this destroys Target's object, shows and activates MyItemClone, stops
 * Parent's dragging and destroys Parent.
 */
using UnityEngine;

public class CleanKem2 : MonoBehaviour {
    public Collider2D Target;
    public GameObject MyItemClone;
    public GameObject Parent;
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
            Destroy(other.gameObject);
            MyItemClone.SetActive(true);
            MyItemClone.GetComponent<ActiveToPlay>().Active();
            // Destroy is deferred to the end of the frame, so StopMove still reaches a live
            // component.
            Parent.GetComponent<DrapItem>().StopMove(true);
            Destroy(Parent.gameObject);
        }

    }
}
