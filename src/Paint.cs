/*
 * Each unpaused frame, draws on or erases this sprite's own texture at a point that follows
 * TargetBegin, or the mouse when TargetBegin is null, according to myType. Awake counts the pixels
 * whose channels are all above zero, and CheckPixel compares the current count with that number.
 * TargetTexture masks drawing: only pixels where it has alpha get painted.
 */
using UnityEngine;

public class Paint : MonoBehaviour {
	public enum PaintType{Draw,Clear,Default};
	public bool ClearAwake;
	public Texture2D TargetTexture;

	private Texture2D texture; 
	public int RectPaint;
	[Tooltip("Radius of the Area to Clear or Draw")]
	public float R;
	public int CountPixels;
	public Transform TargetBegin;
	public PaintType myType=PaintType.Default;
	public Color cPaint;

	public void SetTargetBegin(Transform T)
	{
		TargetBegin = T;
	}

	public void SetTargetTexture(Texture2D T)
	{
		TargetTexture = T;
	}

	void Awake () {
		texture=GetComponent<SpriteRenderer>().sprite.texture;
		Color[] Paints=texture.GetPixels();
		for(int i=0;i<Paints.Length;i++)
		{
			if(Paints[i].r>0f && Paints[i].g>0f && Paints[i].b>0f && Paints[i].a>0f)
			{
				CountPixels++;
			}
		}
	
	}

	void Start()
	{
		if (ClearAwake) {
			ClearAll();
		}
	}
	public void ClearAll()
	{
		Color[] Paints=texture.GetPixels();
		for(int i=0;i<Paints.Length;i++)
		{
			Paints[i]=new Color(Paints[i].r,Paints[i].g,Paints[i].b,0f);
		}
		texture.SetPixels(Paints);
		texture.Apply();
		GetComponent<Renderer>().material.mainTexture=texture;
	}

	public float CheckPixel()
	{
		int count=0;
		Color[] tmp=texture.GetPixels ();
		for(int i=0;i<tmp.Length;i++)
		{
			if(tmp[i].r>0f && tmp[i].g>0f && tmp[i].b>0f && tmp[i].a>0f)
			{
				count++;
			}
		}

		// Gives a percentage of the starting count: 450 pixels now against 900 at Awake gives 50.
		return count*100f/CountPixels;
	}
	
	void Update()
	{
		if (Time.timeScale == 0) {
			return;
		}

		switch (myType) {
		case PaintType.Clear : ClearTexure(TargetBegin);break;
		case PaintType.Draw : PaintTexture(TargetBegin);break;
		}
	}

	public void PaintTexture(Transform Target)
	{
		Vector3 tmp=Vector3.zero;
		
		if (Target == null) {
			tmp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		} else {
			tmp = Target.transform.position;
		}
		
		tmp = tmp - transform.position;
		
		// The world offset from the centre becomes pixel coordinates at 100 pixels per unit. An
		// offset of 0.5 on a 256-wide texture gives pX = 50 + 128 = 178.
		int pX = (int)(tmp.x * 100f)+texture.width/2;
		int pY = (int) (tmp.y * 100f)+texture.height/2;
		
		// Scans a RectPaint-sized square around the point and keeps only pixels within R of it, so
		// an R larger than half of RectPaint is cut off by the square.
		for (int i=pX-RectPaint/2; i<pX+RectPaint/2; i++) {
			for(int j=pY-RectPaint/2;j<pY+RectPaint/2;j++)
			{
				if(Vector3.Distance(new Vector3(pX,pY,0f),new Vector3(i,j,0f))<=R)
				{
					if(TargetTexture.GetPixel(i,j).a > 0f)
					{
						texture.SetPixel(i,j,cPaint);	
					}
					
				}
			}
		}
		texture.Apply ();
		GetComponent<Renderer>().material.mainTexture=texture;
	}

	void ClearTexure(Transform Target)
	{
		Vector3 tmp=Vector3.zero;
		
		if (Target == null) {
			tmp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		} else {
			tmp = Target.transform.position;
		}
		
		tmp = tmp - transform.position;		
		int pX = (int)(tmp.x * 100f)+texture.width/2;
		int pY = (int) (tmp.y * 100f)+texture.height/2;
		
		for (int i=pX-RectPaint/2; i<pX+RectPaint/2; i++) {
			for(int j=pY-RectPaint/2;j<pY+RectPaint/2;j++)
			{
				if(Vector3.Distance(new Vector3(pX,pY,0f),new Vector3(i,j,0f))<=R)
				{
					Color pix=texture.GetPixel(i,j);
					pix=new Color(pix.r,pix.g,pix.b,0f);
					texture.SetPixel(i,j,pix);	
				}
			}
		}
		texture.Apply ();	
		GetComponent<Renderer>().material.mainTexture=texture;
	}
}
