/*
 * Removes objects named "Longmayroi" as this item touches them. Once GameObject.Find finds none,
 * it returns the Parent's DrapItem home, spawns eff, activates NextItem and destroys itself.
 * OnTriggerStay2D with a "longmay"-tagged collider spawns effParticles at most once a second,
 * using the Creat flag that ActiveCreat clears. OnMouseUp repeats Update's finish check on
 * release.
 */
using UnityEngine;

public class CreatEffLongmay : MonoBehaviour {
	public GameObject effParticles;
	public ActiveToPlay NextItem;
	public GameObject eff;
	public GameObject Parent;
	private bool Creat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
			return;

		if(GameObject.Find("Longmayroi") == null)
		{
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
			Parent.GetComponent<DrapItem>().StopMove(false);
			Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff();
			Instantiate(eff);
			NextItem.Active();
			Destroy(this.gameObject);
		}
	}

	void OnMouseUp()
	{
		if(GetComponent<Collider2D>().enabled == false)
			return ;
		if(GameObject.Find("Longmayroi") == null)
		{
			Parent.GetComponent<DrapItem>().StopMove(false);
			Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff();
			Instantiate(eff);
			NextItem.Active();
			Destroy(this.gameObject);
		}

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name == "Longmayroi")
		{
			if(Time.timeScale == 0)
				return;
			Destroy(other.gameObject);
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(Time.timeScale == 0)
			return;

		if(other.tag == "longmay")
		if(!Creat)
		{
			Creat = true;
			// While Creat is set, further stays spawn nothing until ActiveCreat runs one second
			// later.
			Invoke("ActiveCreat",1);
			Instantiate(effParticles,this.transform.position,Quaternion.Euler(Vector3.zero));
		}
	}

	void ActiveCreat()
	{
		Creat = false;
	}
}
