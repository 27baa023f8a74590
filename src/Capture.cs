/*
 * Takes a screenshot and saves it. CaptureScreen hides the button groups and renders the camera
 * with all layers into renderTexture. It copies the pixels into an RGB24 texture and shows it as a
 * sprite in the frame object. save then plays a sound, runs the finish screen once, hides the
 * frame and writes the texture as a PNG file. CaptureScreen must run before save, since save
 * encodes screenShot.
 */
using UnityEngine;
using UnityEngine.UI;
public class Capture : MonoBehaviour {
	private int resWidth;
	private int resHeight;
	public Camera camera;
	public SpriteRenderer imgKhunghinh;
	public RenderTexture renderTexture;
	public GameObject Khunghinh;
	public FinishScreen finishsc;
	public GameObject GrBT1;
	public GameObject GrBT2;
	Texture2D screenShot;
	private bool IsShow;

	#region Use this for initialization

	void Start () {
		resWidth=Screen.width;
		resHeight=Screen.height;
	}
	void Update () {	
	}

	#endregion

	#region chup man hinh

	void CaptureScreen(){
		if(GrBT1!=null){
			GrBT1.SetActive(false);
		}
		if(GrBT2!=null){
			GrBT2.SetActive(false);
		}
		if(GameObject.Find("BGScreen")!=null)
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCap();
		// A mask of -1 turns on every layer, so the render includes everything the camera can see.
		camera.cullingMask=-1;
		camera.targetTexture=renderTexture;
		// On a retake the previous sprite and texture are destroyed before new ones are made.
		if(screenShot!=null){
			Destroy(imgKhunghinh.sprite);
			Destroy(screenShot);
		}
		screenShot=new Texture2D(renderTexture.width,renderTexture.height,TextureFormat.RGB24,false);
		camera.Render();
		// ReadPixels copies from the active RenderTexture, so this assignment must come after
		// Render and before the read.
		RenderTexture.active=renderTexture;
		screenShot.ReadPixels(new Rect(0,0,renderTexture.width,renderTexture.height),0,0);
		screenShot.Apply();
		imgKhunghinh.sprite=Sprite.Create(screenShot,new Rect(0,0,screenShot.width,screenShot.height),new Vector2(0.5f,0.5f));
		// Detaching the target texture returns the camera to drawing on screen.
		camera.targetTexture=null;
		RenderTexture.active=null;
		Khunghinh.SetActive(true);
		Khunghinh.GetComponent<Animator>().SetInteger("state",0);
	}
	public void save(){
		if(GameObject.Find("BGScreen")!=null)
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCapSucess();
		// IsShow makes finishsc.Finish run only on the first save for this instance.
		if(!IsShow){
			IsShow=true;
			finishsc.Finish();
		}
		Khunghinh.SetActive(false);
		byte[] bytes=screenShot.EncodeToPNG();
		// The file goes to /mnt/sdcard when that directory exists, otherwise to the app's
		// persistent data folder. The name ends with the hour, minute, second, month, day and
		// year.
		string folder=System.IO.Directory.Exists("/mnt/sdcard")?"/mnt/sdcard":Application.persistentDataPath;
		string filename=folder+"/Restaurant Cooking Challenge"+System.DateTime.Now.ToString("hhmmssMMddyyyy")+".png";
		System.IO.File.WriteAllBytes(filename,bytes);

	}

	#endregion
}
