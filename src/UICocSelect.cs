using UnityEngine;

public class UICocSelect : MonoBehaviour {
	public CocKemToShowManager manager;
	public int index;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void Select()
	{
		manager.ShowWithIndex (index);
	}
}
