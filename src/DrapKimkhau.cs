using UnityEngine;

/// <summary>
/// Runs the needle step. Pressing the needle lifts it out of the GUI, zooms in and slides the GUI
/// away; releasing puts both back. Touching Target while mayao is not done opens myLayout and
/// returns the needle instead.
/// </summary>
public class DrapKimkhau : MonoBehaviour {
	public Collider2D Target;
	public Animator Zoom;
	public GameObject myLayout;
	public Mayao mayao;
	public GameObject mygui;
	public CharControl charControl;
	public FinishScreen finishsc;
	/// <summary>
	/// Set while myLayout is open so a mouse-up doesn't bring the GUI back over it.
	/// </summary>
	bool isShowLayout;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// A zero time scale means paused, so presses are ignored.
		if(Time.timeScale == 0)
			return;
		if(!mayao.Done)
		{
			transform.parent = null;
			Zoom.SetInteger("state", 3);
			mygui.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		}
	}

	void OnMouseUp()
	{
		if(!mayao.Done && !isShowLayout)
		{
			transform.parent = mygui.transform;
			mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
			Zoom.SetInteger("state", 4);
		}
	}

	public void ShowGuiAgain()
	{
		isShowLayout = false;
		mygui.GetComponent<TweenManager>().MoveToNewPosition(false);
		// Waits one second, letting the GUI tween finish before ActiveToPlay re-enables the
		// needle.
		Invoke ("ActiveAgain", 1f);
		
	}
	
	void ActiveAgain()
	{
		GetComponent<ActiveToPlay>().Active();
	}

	public void DoneItem()
	{
		charControl.Smile();
		// The smile plays for 2.5 seconds before the finish screen.
		Invoke ("ShowFinish", 2.5f);
	}

	void ShowFinish()
	{
		finishsc.Finish();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(Target) && !mayao.Done)
		{
			isShowLayout = true;
			myLayout.SetActive(true);
			myLayout.GetComponent<LayoutVaao>().ShowBegin();
			transform.parent = mygui.transform;
			GetComponent<DrapItem>().StopMove(false);
			GetComponent<DrapItem>().SetPosDefault_NotMoveEff();
		}
	}
}
