/*
 * Counts completions of an animated action. Run sets the Animator state to 1, Show enlarges Bot2,
 * and each Done call shrinks Bot1 by 0.2 on x and y.
 */
using UnityEngine;

public class Thia2 : MonoBehaviour {
	public GameObject Bot1;
	public GameObject Bot2;
	public GameObject Thia1;
	public CharControl Char;
	public SoundEffect soundPlay;
	public EffDoneAction effManager;
	public Transform effTransform;
	public GrItemManager grItem;
	private int count;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void Run()
	{
		GetComponent<Animator> ().SetInteger ("state", 1);
	}
	public void Show()
	{
		Bot2.transform.localScale += new Vector3 (0.1f, 0.27f, 0f);
	
		
	}
	public void Done()
	{
		count++;
		Bot1.transform.localScale -= new Vector3 (0.2f, 0.2f, 0f);
		// count goes 1, 2, 3: the first two calls hand control back to Thia1 and hide this object,
		// while the third plays the finish feedback, clears flour items and destroys this object.
		if(count<3)
		{
			Thia1.SetActive (true);
			Thia1.GetComponent<ActiveToPlay> ().Active ();
			GetComponent<Animator> ().SetInteger ("state", 0);
			gameObject.SetActive (false);
		}
		else
		{
			Char.Smile ();
			soundPlay.PlayAudioFinishAction ();
			effManager.CreatEff (effTransform);
			Thia1.SetActive (true);
			grItem.DestroyItemFlour ();
			Destroy (gameObject);
		}

	}
}
