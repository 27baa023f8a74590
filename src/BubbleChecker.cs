/*
 * Each call moves every child sprite's alpha by 0.01, so a caller repeats FadeOut or FadeIn until
 * it returns true.
 */
using UnityEngine;

public class BubbleChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public bool FadeOut()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject childObj = this.transform.GetChild(i).gameObject;
            Color temp = childObj.GetComponent<SpriteRenderer>().color;
            // From an alpha of 1.0, about 71 calls are needed to fall below 0.3, when the child is
            // destroyed.
            temp = new Color(temp.r, temp.g, temp.b, temp.a - 0.01f);
            childObj.GetComponent<SpriteRenderer>().color = temp;
            if (temp.a < 0.3f)
            {
                Destroy(childObj.gameObject);
            }
        }
        // Destroy takes effect at the end of the frame, so the call that destroys the last child
        // still counts it and returns false; true comes on a later call once no children remain,
        // or at once if there were none.
        if (this.transform.childCount > 0)
        {
            return false;
        }
        else
            return true;
    }
    public bool FadeIn()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject childObj = this.transform.GetChild(i).gameObject;
            Color temp = childObj.GetComponent<SpriteRenderer>().color;
            temp = new Color(temp.r, temp.g, temp.b, temp.a + 0.01f);
            childObj.GetComponent<SpriteRenderer>().color = temp;
        }
        // A second pass reads the updated alphas; true only when every child has reached full
        // opacity, and at once if there are no children.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            GameObject childObj = this.transform.GetChild(i).gameObject;
            if (childObj.GetComponent<SpriteRenderer>().color.a < 1)
            {
                return false;
            }
        }
        return true;
    }
}
