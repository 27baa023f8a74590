/*
 * While this object overlaps Target it plays the clean sound and fades every bubble checker. Once
 * every checker reports faded, it waits one second, stops dragging, tweens back to its start
 * position, makes the character smile and spawns the done effect. After one more second it calls
 * control.ShowGiadungdo and destroys itself.
 */
using UnityEngine;
using Holoville.HOTween;

public class lv5_Cleanwater : MonoBehaviour {

	public BubbleChecker[] BubbleCheckers;
	public Collider2D Target;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charCtrl;
	public AudioClip audioclean;
	public Lv5_Control control;
	/// <summary>
	/// Set when the finish is scheduled, so later trigger frames after the bubbles are gone do not
	/// queue Done again.
	/// </summary>
	bool IsDone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.Equals (Target)) {
			PlayAudio();
			foreach (BubbleChecker item in BubbleCheckers) {
				item.FadeOut ();					
			}
			if (CheckAllChil () && IsDone==false) {
				IsDone=true;
				Invoke("Done",1f);
			}
		}
	}
	void PlayAudio(){
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioclean !=null) {
			// Skips restarting while the clip still plays, so the sound is not retriggered on
			// every physics step of the overlap.
			if(!this.GetComponent<AudioSource>().isPlaying){
				this.GetComponent<AudioSource>().clip=audioclean;
				this.GetComponent<AudioSource>().volume=1f;
				this.GetComponent<AudioSource>().loop=false;
				this.GetComponent<AudioSource>().Play();			
			}
		} 
	}
	void Done()
	{
		this.GetComponent<DrapItem>().StopMove(true);
		this.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		charCtrl.Smile ();
		effManager.CreatEff (Target.transform);
		Invoke("Next",1f);
	}
	void Next()
	{
		control.ShowGiadungdo ();
		Destroy (this.gameObject);
	}
	bool CheckAllChil()
	{
		
		foreach (BubbleChecker item in BubbleCheckers) {
			if(item.FadeOut()==false)
			{
				return false;
			}
		}
		return true;
	}
}
