/*
 * On start, each active entry of grKem is reparented under this object and takes the scale and
 * position of the matching transformConfix entry. ShowScore swaps the hand images, shows a random
 * score sprite and two seconds later calls finishsc.Finish.
 */
using UnityEngine;

public class Chamdiem : MonoBehaviour {
    public GameObject[] grKem;
    /// <summary>
    /// Indexed in step with grKem, so it needs at least as many entries.
    /// </summary>
    public Transform[] transformConfix;
    public GameObject HandDf;
    public GameObject HandScore;
    //text diem
    public SpriteRenderer renderscore;
    public Sprite[] imgscore;

    public FinishScreen finishsc;

	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < grKem.Length; i++)
        {
            if (grKem[i].activeInHierarchy == true)
            {
                grKem[i].transform.parent = this.transform;
                grKem[i].transform.localScale = transformConfix[i].localScale;
                grKem[i].transform.localPosition = transformConfix[i].localPosition;
            }
        }
	}
    public void ShowScore()
    {
        HandDf.SetActive(false);
        HandScore.SetActive(true);
        renderscore.sprite = imgscore[Random.Range(0, imgscore.Length)];
        Invoke("Done", 2f);
    }
    void Done()
    {
        finishsc.Finish();
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
