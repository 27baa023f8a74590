/*
 * Turns a level button on in Awake when level is 1 or its "UnlockLevel" pref is 1. It enables the
 * optional RandomEffButton and Animator, sets an opaque white tint, swaps in imgActive if given,
 * and enables the collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckActive : MonoBehaviour {
	public int level;
	public bool IsActiveEffJump;
	public bool IsActiveAnimator;
	public Sprite imgActive;
	#region Use this for initialization

	void Awake () {
		// The key is "UnlockLevel" plus the number, for example "UnlockLevel3", which
		// ButtonControl writes.
		if(PlayerPrefs.GetInt("UnlockLevel"+level)==1 || level==1){
			if(IsActiveEffJump){
				GetComponent<RandomEffButton>().enabled=true;
			}
			if(IsActiveAnimator){
				GetComponent<Animator>().enabled=true;
			}
			if(GetComponent<SpriteRenderer>()!=null){
				GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
				if(imgActive!=null){
					GetComponent<SpriteRenderer>().sprite=imgActive;
				}
			}
			
			if(GetComponent<Image>()!=null){
				GetComponent<Image>().color=new Color(1,1,1,1);
			}
			
			if(GetComponent<Collider2D>()!=null){
				GetComponent<Collider2D>().enabled=true;
			}
		}
	}
	#endregion
}
