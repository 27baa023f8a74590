using UnityEngine;

public class SortingLayer : MonoBehaviour {

	public bool IsSortLayer;
	public string layerName;
	public bool IsDestroy;
	public int layer;
	public float timeLife;


	// Use this for initialization
	void Awake () {
		if (IsSortLayer == true) {
			GetComponent<Renderer>().sortingOrder = layer;
			if(layerName == string.Empty){
				GetComponent<Renderer>().sortingLayerName = "Particle";
			}else{
				GetComponent<Renderer>().sortingLayerName = layerName;
			}
		}
		if(IsDestroy){
			Invoke("Kill",timeLife);
		}
	}

	public void CallDestroy(){
		Invoke("Kill",timeLife);
	}

	void Kill(){
		Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
