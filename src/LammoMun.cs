/*
 * Runs a two-step interaction on objects that stay in this trigger. Step one fades each Mun to 0.4
 * alpha, turns it into an opaque Mun_Done and hides the matching help marker. Step two fades
 * Mun_Done objects out and destroys them. When no target remains, Update stops the parent's drag,
 * resets its position, plays a sound and activates the next item.
 */
using UnityEngine;

public class LammoMun : MonoBehaviour {

	public GameObject Parent;
	public SoundEffect SoundPlay;
	public GameObject effDone;
	public ActiveToPlay NextItem1, NextItem2;
	public Sprite Mun_Done;
	public bool IsStep1;

	/// <summary>
	/// Set by the trigger once a target has been touched, so Update cannot finish the step before
	/// any contact. It is cleared on completion, so the finish runs once.
	/// </summary>
	bool Check;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}


		if (Check && GameObject.Find ("Mun") == null && IsStep1) {
			Check = false;
			Parent.GetComponent<DrapItem>().StopMove(true);
			Parent.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			SoundPlay.PlayAudioFinishAction();
			Next();
		}
		else if (Check && GameObject.Find ("Mun_Done") == null && !IsStep1) {
			Check = false;
			Parent.GetComponent<DrapItem>().StopMove(true);
			Parent.GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
			SoundPlay.PlayAudioFinishAction();
			Invoke("Next",2f);
		}
	}

	void Next()
	{
		if (IsStep1) {
			
			NextItem1.Active ();
		}
		else {
			
			NextItem2.Active ();
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.name == "Mun" && IsStep1) {
			Check = true;
			Color tmp=other.GetComponent<SpriteRenderer>().color;
			// Alpha drops by 0.01 per physics step while the object overlaps, so a fully opaque
			// Mun needs about 60 steps to reach 0.4.
			tmp=new Color(tmp.r,tmp.g,tmp.b,tmp.a-0.01f);
			other.GetComponent<SpriteRenderer>().color=tmp;


			if (tmp.a<=0.4f) {
				if (other.tag=="1") {
					Parent.GetComponent<ShowHelpMulti>().HelpEnds[0].SetActive(false);
					Parent.GetComponent<ShowHelpMulti>().HelpEnds[0]=null;
				}
				else if (other.tag=="2") {
					Parent.GetComponent<ShowHelpMulti>().HelpEnds[1].SetActive(false);
					Parent.GetComponent<ShowHelpMulti>().HelpEnds[1]=null;
				}
				else if (other.tag=="3") {
					Parent.GetComponent<ShowHelpMulti>().HelpEnds[2].SetActive(false);
					Parent.GetComponent<ShowHelpMulti>().HelpEnds[2]=null;
				}

				Instantiate(effDone,other.transform.position,Quaternion.identity);
				other.GetComponent<SpriteRenderer>().sprite=Mun_Done;
				other.GetComponent<SpriteRenderer>().color=new Color(tmp.r,tmp.g,tmp.b,1f);
				// The rename takes the object out of the step-one Find check, which is how Update
				// sees that step one has ended.
				other.gameObject.name="Mun_Done";

			}
		}
		  else if (other.gameObject.name == "Mun_Done" && !IsStep1) {
			Check=true;
			Color tmp=other.GetComponent<SpriteRenderer>().color;
			tmp=new Color(tmp.r,tmp.g,tmp.b,tmp.a-0.015f);
			other.GetComponent<SpriteRenderer>().color=tmp;
			
			
			if (tmp.a<=0f) {
				
				Instantiate(effDone,other.transform.position,Quaternion.identity);
				Destroy(other.gameObject);
			}
		}
	}
}
