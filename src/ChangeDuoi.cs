/*
 * Shows exactly one object from imgs at a time and stores the chosen index in PlayerPrefs under
 * this GameObject's name. Awake can restore the stored choice. ChangeItem picks an index,
 * ChangeSpriteDefault goes back to IndexDefault, and AutoChange steps to the next index with
 * wrap-around. The item methods do nothing while paused (timeScale 0).
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeDuoi : MonoBehaviour {
	public bool CheckSpriteAwake;
	public GameObject[] imgs;
	public SoundEffect SoundEff;
	public EffDoneAction EffManager;
	public int IndexDefault;
	public int index;

	#region Use this for initialization

	void Start () {
	
	}


	void Awake(){
		// The second read defaults to IndexDefault, so a missing key counts as the default and
		// nothing is restored. For example, with IndexDefault 0 and a stored 2, only imgs[2] stays
		// active and index becomes 2.
		if(CheckSpriteAwake && PlayerPrefs.GetInt(gameObject.name)>=0 && PlayerPrefs.GetInt(gameObject.name,IndexDefault)!=IndexDefault){
			if(imgs[PlayerPrefs.GetInt(gameObject.name)]!=null){
				index=PlayerPrefs.GetInt(gameObject.name);
				foreach(GameObject obj in imgs){
					obj.SetActive(false);
				}
				imgs[PlayerPrefs.GetInt(gameObject.name)].SetActive(true);
			}
		}
	}

	#endregion

	#region change model by index

	public void ChangeSpriteDefault(){
		if(Time.timeScale==0){
			return;
		}
		foreach(GameObject obj in imgs){
			obj.SetActive(false);
		}
		imgs[IndexDefault].SetActive(true);
		index=IndexDefault;
		PlayerPrefs.SetInt(gameObject.name,IndexDefault);
	}

	/// <summary>
	/// Ignored while this object is inactive in the hierarchy; indexTmp must be a valid index into
	/// imgs.
	/// </summary>
	public void ChangeItem(int indexTmp){
		if(Time.timeScale==0){
			return;
		}
		if(!gameObject.activeInHierarchy){
			return;
		}
		foreach(GameObject obj in imgs){
			obj.SetActive(false);
		}
		imgs[indexTmp].SetActive(true);
		index=indexTmp;
		PlayerPrefs.SetInt(gameObject.name,indexTmp);
		if(imgs[indexTmp]!=null){
			if(SoundEff!=null){
				SoundEff.PlayAudioFinishAction();
			}
			if(EffManager!=null){
				EffManager.CreatEff(transform);
			}
		}
	}

	#endregion

	#region change item auto

	public void AutoChange(){
		if(Time.timeScale==0){
			return;
		}
		// Cycles through the entries: with 3 entries, index 2 wraps to 0 and index 0 becomes 1.
		if(index<imgs.Length-1){
			index++;
		}else{
			index=0;
		}
		foreach(GameObject obj in imgs){
			obj.SetActive(false);
		}
		imgs[index].SetActive(true);
		PlayerPrefs.SetInt(gameObject.name,index);
		if(imgs[index]!=null){
			if(EffManager!=null){
				EffManager.CreatEff(transform);
			}
			if(SoundEff!=null){
				SoundEff.PlayAudioFinishAction();
			}
		}
	}

	#endregion
}
