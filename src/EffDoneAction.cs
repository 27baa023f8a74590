using UnityEngine;

public class EffDoneAction : MonoBehaviour {
	public GameObject[] effs;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CreatEff(Transform TransformEff)
	{
		int k = Random.Range(0,effs.Length);
		Instantiate(effs[k],TransformEff.position,Quaternion.identity); 
	}
}
