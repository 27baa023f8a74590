/*
 * ShowFood reveals the food. Done activates the pan on the stove, smiles, shows the effect at the
 * food, reports DoneBep to the group control and destroys this object.
 */
using UnityEngine;

public class lv10_Chao : MonoBehaviour {
	public GameObject food;
	public GameObject ChaoInBep;
	public CharControl charcontrol;
	public EffDoneAction effManager;
	public lv10_Group2Control control;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void ShowFood()
	{
		food.SetActive (true);
	}
	public void Done()
	{
		ChaoInBep.SetActive (true);
		charcontrol.Smile ();
		effManager.CreatEff (food.transform);
		control.DoneBep ();
		Destroy (this.gameObject);
	}
}
