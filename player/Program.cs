// The start: does the engine's part for the game's opening scene and no more, runs frames, prints each level the game loads and ends once it has loaded "Home".
using UnityEngine;

Opening.Build();
bool home = false;
Engine.LevelLoaded += level => home |= level == "Home";
for (int frame = 0; !home && frame < 600; frame++)
	Engine.Frame(1 / 60f);
return home && Engine.Errors == 0 ? 0 : 1;

public static class Opening
{
	// What the opening scene holds: the main camera, "BG" with its AudioSources and the Sound script, and the ads object.
	// Each object is made inactive, set up, then activated, as a scene load does.
	public static Sound Build()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		var bg = new GameObject("BG");
		bg.SetActive(false);
		var sound = bg.AddComponent<Sound>();
		sound.soundBG = new[] { Blank("music"), Blank("music2") };
		sound.audioBG = bg.GetComponent<AudioSource>();
		sound.audioBG.clip = sound.soundBG[0];
		sound.audioBG.loop = true;
		sound.audioTouch = bg.AddComponent<AudioSource>();
		sound.audioTouch.clip = Blank("touch");
		sound.audio_NPT = bg.AddComponent<AudioSource>();
		sound.audio_NPT.clip = Blank("jingle");
		bg.SetActive(true);
		var ads = new GameObject("Ads");
		ads.SetActive(false);
		ads.AddComponent<MyAdsManager>();
		ads.SetActive(true);
		return sound;
	}

	// A blank clip of two seconds.
	static AudioClip Blank(string name) => AudioClip.Create(name, 88200, 1, 44100, false);
}
