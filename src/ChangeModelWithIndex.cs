/*
 * Applies one change to every ItemManager in Model: AutoChange on each when IsAutoChange is set,
 * otherwise ChangeItem with index. If IsMovebackWhenChange is set, it then asks Parent's
 * TweenManager to return to its default position.
 */
using UnityEngine;

public class ChangeModelWithIndex : MonoBehaviour {
	public ItemManager[] Model;
	public bool IsAutoChange;
	public int index;
	public bool IsMovebackWhenChange;
	public GameObject Parent;
	#region Use this for initialization

	void Start () {
	}

	void Update () {	
	}

	#endregion

	#region change with index

	public void ChangeModel(){
		if(IsAutoChange){
			foreach(ItemManager item in Model){
				item.AutoChange();
			}
		}else{
			foreach(ItemManager item in Model){
				item.ChangeItem(index);
			}
		}
		if(IsMovebackWhenChange){
			Parent.GetComponent<TweenManager>().MoveBackPositionDefault(false);
		}
	}

	#endregion
}
