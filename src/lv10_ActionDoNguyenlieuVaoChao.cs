/*
 * One lv10 step: ShowNguyenlieuTrongChao reveals NguyenlieuTrenChao. DoneAction spawns
 * effManager's effect there with a random reaction, tells controlGr2 which item finished according
 * to indexNguyenlieu, and destroys this object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class lv10_ActionDoNguyenlieuVaoChao : MonoBehaviour {
	public SoundEffect soundplay;
	public EffDoneAction effManager;
	public CharControl charcontrol;
	public GameObject NguyenlieuTrenChao;
	public lv10_Group2Control controlGr2;
	public int indexNguyenlieu;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowNguyenlieuTrongChao () {
		NguyenlieuTrenChao.SetActive (true);
	}

	public void DoneAction () {
		// The integer Range excludes 2, so a is 0 or 1. It picks either a smile or soundplay's
		// random finish clip, and the effect is spawned in both cases.
		int a = UnityEngine.Random.Range (0, 2);

		if (a == 0) {
			effManager.CreatEff (NguyenlieuTrenChao.transform);
			charcontrol.Smile ();
		} else {
			soundplay.PlayAudioFinishAction ();
			effManager.CreatEff (NguyenlieuTrenChao.transform);
		}

		// Each value from 0 to 8 maps to one Done method on controlGr2. Any other value reports
		// nothing, but the object is still destroyed.
		if(indexNguyenlieu == 0){
			controlGr2.Done_ItemDiaHanh ();
		}else if(indexNguyenlieu == 1){
			controlGr2.Done_DiaKhoaitay ();
		}else if(indexNguyenlieu == 2){
			controlGr2.Done_DiaCarot ();
		}else if(indexNguyenlieu == 3){
			controlGr2.Done_DiaHanhtay ();
		}else if(indexNguyenlieu == 4){
			controlGr2.Done_DiaOtxanh ();
		}else if(indexNguyenlieu == 5){
			controlGr2.Done_DiaOt ();
		}else if(indexNguyenlieu == 6){
			controlGr2.Done_DiaCa ();
		}else if(indexNguyenlieu == 7){
			controlGr2.Done_Lomuoi ();
		}else if(indexNguyenlieu == 8){
			controlGr2.Done_LoHattieu ();
		}
		Destroy (gameObject);
	}
}
