using UnityEngine;

public class DrapCoc3 : MonoBehaviour {
	public Collider2D Target;
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public lv8_Maysaysinhto maysay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.Equals(Target)){
			GetComponent<DrapItem>().StopMove(true);
			soundplay.PlayAudioFinishAction();
			effManager.CreatEff(Target.transform);
			maysay.ShowCoc();
			Destroy(gameObject);
		}
	}
}
