/*
 * While the Target collider stays inside this object's trigger, every checker is told to fade in
 * and checking is switched on. Each unpaused frame then polls all checkers. Once every checker
 * reports true, the bubble effect appears, dragging stops and the item returns to its default
 * position. The finish sound, effect and smile play, and the next item activates two seconds
 * later.
 */
using UnityEngine;

public class ShowBubble : MonoBehaviour {
	public Collider2D Target;
	public BubbleChecker[] BubbleCheckers; 
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charCtrl;
	public GameObject Bubbleeff;
	private bool EnableCheck;
	public ActiveToPlay NextItem;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeScale==0)
		{
			return;
		}
		if(EnableCheck && CheckAllChil())
		{
			Bubbleeff.SetActive (true);
			// Cleared at once so the completion branch runs a single time, even though
			// OnTriggerStay2D can set the flag again on later frames.
			EnableCheck = false;
			GetComponent<DrapItem> ().StopMove (true);
			GetComponent<DrapItem> ().SetPosDefault_NotMoveEff ();
			soundplay.PlayAudioFinishAction ();
			effManager.CreatEff (Target.transform);
			charCtrl.Smile ();
			Invoke ("Next", 2f);
		}
	}
	void Next()
	{
		NextItem.Active ();
	}
	/// <summary>
	/// Returns true when every checker's FadeIn returns true, and also for an empty array.
	/// </summary>
	bool CheckAllChil()
	{
		foreach (BubbleChecker item in BubbleCheckers) 
		{
			if(!item.FadeIn ())
			{
				return false;
			}
		}
		return true;
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.Equals(Target))
		{
			EnableCheck = true;
			foreach (BubbleChecker item in BubbleCheckers) 
			{
				item.FadeIn();
			}
		}
	}
}
