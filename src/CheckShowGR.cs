/*
 * Switches between UI groups so that gr_active is shown and every group in gr_disactive is hidden.
 * It also enlarges myIcon and resets the other icons to normal scale. CloseAllGr hides the group
 * and resets this icon.
 */
using UnityEngine;

public class CheckShowGR : MonoBehaviour {
	public GameObject gr_active;
	public GameObject[] gr_disactive;
	public GameObject myIcon;
	public GameObject[] otherIcon;
	#region Use this for initialization

	void OnMouseDown(){
		if(Time.timeScale==0){
			return;
		}
	}
	/// <summary>
	/// The icons are reset before myIcon is enlarged, so only the selected icon ends at 1.2 scale.
	/// </summary>
	public void ShowMyGr(){
		foreach(GameObject gr_dis in gr_disactive){
			gr_dis.SetActive(false);
		}
		gr_active.SetActive(true);
		foreach(GameObject icon in otherIcon){
			icon.transform.localScale=new Vector3(1,1,1);
		}
		if(myIcon!=null){
			myIcon.transform.localScale=new Vector3(1.2f,1.2f,1.0f);
		}
	}
	public void CloseAllGr(){
		gr_active.SetActive(false);
		if(myIcon!=null){
			myIcon.transform.localScale=new Vector3(1,1,1);
		}
	}
	#endregion
}
