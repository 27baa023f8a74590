using UnityEngine;

public class CamMove : MonoBehaviour {

    public GameObject Fade;
    public GameObject Gr1;
    public GameObject Gr2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Call_ChangeScreen()
    {
        Fade.SetActive(true);
        Invoke("Change", 1f);
    }
    void Change()
    {
        this.transform.position = new Vector3(0, -6, -30);
        Gr2.SetActive(true);
        Destroy(Gr1);
    }
}
