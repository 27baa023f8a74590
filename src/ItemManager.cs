/*
 * Shows one sprite from imgs, chosen by index, and saves that index in PlayerPrefs under the
 * object's name so a later Awake can restore it. Every change is passed down to ChildOJ first, so
 * a chain of linked managers switches together. A change made while the object is active can play
 * a sound, spawn an effect and, in ChangeItem, make the linked character smile.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	public bool CheckSpriteAwake;
	public Sprite[] imgs;
	SpriteRenderer render;
	public ItemManager ChildOJ;
	public SoundEffect SoundEff;
	public EffDoneAction EffManager;
	public int IndexDefault;
	public CharControl charcontrol;
	public int index;
	void Awake () {
		if (CheckSpriteAwake) {
			// A saved index is restored only when it differs from IndexDefault. With no saved key,
			// the two-argument read returns IndexDefault and the check fails. For example, with
			// IndexDefault 0 and a saved 2, sprite 2 is shown.
			if(PlayerPrefs.GetInt(this.gameObject.name)>=0 && PlayerPrefs.GetInt(this.gameObject.name,IndexDefault)!=IndexDefault &&  imgs[PlayerPrefs.GetInt(this.gameObject.name)]!=null)
			{
				index=PlayerPrefs.GetInt(this.gameObject.name);
				render=GetComponent<SpriteRenderer>();
				render.sprite=imgs[PlayerPrefs.GetInt(this.gameObject.name)];
				if(ChildOJ!=null)
				{
					ChildOJ.ChangeItem(index);
				}
			}
		}
	}


	void Start () {
		
		

	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	public void ChangeSpriteDefault()
	{
		if (Time.timeScale == 0) {
			return;
		}


		render=GetComponent<SpriteRenderer>();
		render.enabled=true;
		index = IndexDefault;
		render.sprite=imgs [IndexDefault];
		PlayerPrefs.SetInt (this.gameObject.name, IndexDefault);
		if(ChildOJ!=null)
		{
			ChildOJ.ChangeSpriteDefault();
			
		}
	}


	public void ChangeItem(int indexTmp)
	{
		if (Time.timeScale == 0) {
			return;
		}
		render=GetComponent<SpriteRenderer>();
		if(ChildOJ!=null)
		{
			ChildOJ.ChangeItem(indexTmp);
			
		}
		index = indexTmp;
		render.sprite=imgs [indexTmp];

		PlayerPrefs.SetInt (this.gameObject.name, indexTmp);
		// The index is saved before this return, so an inactive object keeps the change but skips
		// the sound, the effect and the character reaction.
		if (!this.gameObject.activeInHierarchy) {
			return;
		}
		if (imgs [indexTmp] != null) {
			if(SoundEff!=null)
			{
				SoundEff.PlayAudioFinishAction();
			}
			if (EffManager != null) {
				EffManager.CreatEff(this.transform);
			}
		}

		if (charcontrol != null) {
			// With integer bounds, Range excludes the upper one, so tmpCheck is 0 or 1 and the
			// smile happens about half the time.
			int tmpCheck=UnityEngine.Random.Range(0,2);
			if (tmpCheck==0) {
				charcontrol.Smile();
			}
		}
	}

	public void AutoChange()
	{
		if (Time.timeScale == 0) {
			return;
		}
		render=GetComponent<SpriteRenderer>();
		if(ChildOJ!=null)
		{
			ChildOJ.AutoChange();
		}
		// Cycles through imgs: with 3 sprites, index 2 wraps to 0.
		if (index < imgs.Length-1) {
			index++;
		}
		else {
			index = 0;
		}
		render.enabled=true;
		render.sprite=imgs [index];

		PlayerPrefs.SetInt (this.gameObject.name, index);
		if (!this.gameObject.activeInHierarchy) {
			return;
		}
		if (imgs [index] != null) {
			if (EffManager != null) {
				EffManager.CreatEff(this.transform);
			}
			if (SoundEff != null) {
				SoundEff.PlayAudioFinishAction();
			}
		}
		
	}

	

	public Sprite GetSprite()
	{
		return imgs [index];
	}
	

}
