/*
 * At Start, builds a random list of eight items. AllItemEnable is split into four pools of six,
 * and two distinct items are drawn from each pool in turn. Each item's ItemShopping index picks
 * the sprite shown in the think bubble and the checklist. GetItem then hands the items out front
 * to back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class lv7_ThinkControl : MonoBehaviour {
	public SpriteRenderer[] RenderUiThink;
	public SpriteRenderer[] RenderChecklist;
	ArrayList ListAllItemEnable_1 = new ArrayList();
	ArrayList ListAllItemEnable_2 = new ArrayList();
	ArrayList ListAllItemEnable_3 = new ArrayList();
	ArrayList ListAllItemEnable_4 = new ArrayList();
	public GameObject[] AllItemEnable;
	public Sprite[] AllImagethinkEnable;
	ArrayList ListItemUse = new ArrayList();
	int countThink;
	// Use this for initialization
	void Start () {
		AddListAllThinkEnable ();
		GetListItemUse ();
	}
	void AddListAllThinkEnable(){
		for (int i=0; i<AllItemEnable.Length; i++) 
		{
			// Indexes 0-5 go to pool 1, 6-11 to pool 2, 12-17 to pool 3 and 18-23 to pool 4. Index
			// 24 and above is ignored.
			if(i<6){
				ListAllItemEnable_1.Add(AllItemEnable[i]);
			}
			else if(6<=i && i<12){
				ListAllItemEnable_2.Add(AllItemEnable[i]);				
			}
			else if(12<=i && i<18){
				ListAllItemEnable_3.Add(AllItemEnable[i]);				
			}
			else if(18<=i && i<24){
				ListAllItemEnable_4.Add(AllItemEnable[i]);				
			}
		}
	}
	/// <summary>
	/// Recurses once per pick. countThink 1-2 draw from pool 1, 3-4 from pool 2, 5-6 from pool 3
	/// and 7-8 from pool 4. The ninth call fills in the sprites instead.
	/// </summary>
	void GetListItemUse(){
		countThink++;
		if (countThink <= 8) {
			if (countThink <= 2) {
				int indexRD=Random.Range(0,ListAllItemEnable_1.Count);
				ListItemUse.Add (ListAllItemEnable_1 [indexRD]);
				// Removing the drawn item keeps the two picks from one pool distinct.
				ListAllItemEnable_1.Remove(ListAllItemEnable_1 [indexRD]);
			} else if (2 < countThink && countThink <= 4) {
				int indexRD=Random.Range(0,ListAllItemEnable_2.Count);
				ListItemUse.Add (ListAllItemEnable_2 [indexRD]);
				ListAllItemEnable_2.Remove(ListAllItemEnable_2 [indexRD]);
			}
			else if (4 < countThink && countThink <= 6) {
				int indexRD=Random.Range(0,ListAllItemEnable_3.Count);
				ListItemUse.Add (ListAllItemEnable_3 [indexRD]);
				ListAllItemEnable_3.Remove(ListAllItemEnable_3 [indexRD]);
			}
			else if (6 < countThink && countThink <= 8) {
				int indexRD=Random.Range(0,ListAllItemEnable_4.Count);
				ListItemUse.Add (ListAllItemEnable_4 [indexRD]);
				ListAllItemEnable_4.Remove(ListAllItemEnable_4 [indexRD]);
			}
			GetListItemUse ();
		} else {			
			AddSpriteAllUI();
		}
	}
	void AddSpriteAllUI(){
		for (int i=0; i<ListItemUse.Count; i++) {
			GameObject item=ListItemUse[i] as GameObject;
			int index=item.GetComponent<ItemShopping>().index;
			// Slot i in both displays gets the sprite chosen by the item's index, not by its
			// position in the list.
			RenderUiThink[i].sprite=AllImagethinkEnable[index];
			RenderChecklist[i].sprite=AllImagethinkEnable[index];
		}
	}
	public GameObject GetItem(){
		GameObject item = ListItemUse [0] as GameObject;	
		ListItemUse.RemoveAt (0);
		return item;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
