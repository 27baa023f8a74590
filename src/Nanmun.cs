/*
 * Fades any object named Mun that stays in this trigger and destroys it once its alpha reaches
 * 0.4. When no Mun remains after one was touched, Update plays a sound, spawns an effect, sends
 * the parent's drag item back with its move effect, and activates the next item one second later.
 */
using UnityEngine;

public class Nanmun : MonoBehaviour {
	public GameObject Parent,eff;
	public Transform PosEff;
	public SoundEffect SoundPlay;
	public ActiveToPlay nextItem;
	bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}


		if (Check && GameObject.Find ("Mun") == null ) {
			
			SoundPlay.PlayAudioFinishAction();
			Instantiate(eff,PosEff.position,Quaternion.identity);
			Parent.GetComponent<DrapItem>().StopMove(false);
			Parent.GetComponent<DrapItem>().SetPosDefault_MoveEff();
			Check=false;
			Invoke("NextGr",1f);
			
		}
	}

	void NextGr()
	{
		nextItem.Active ();
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.name == "Mun") {
			Color tmp=other.GetComponent<SpriteRenderer>().color;
			tmp=new Color(tmp.r,tmp.g,tmp.b,tmp.a-0.01f);
			other.GetComponent<SpriteRenderer>().color=tmp;

			
			if (tmp.a<=0.4f) {
			   Destroy(other.gameObject);
				SoundPlay.PlayAudioFinishAction();
			}
			Check=true;
		}
	}
}
