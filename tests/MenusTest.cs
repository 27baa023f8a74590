// The menus, the level flow and the shared screens, played as their scenes hold them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusTest : GameTest
{
	static Vector3 At(float x, float y = 0) => new Vector3(x, y, 0);
	/// <summary>
	/// PlayerPrefs.GetInt gives 0 for a missing key, which the paused test relies on.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	// The interstitial count outlives a test: back to a fresh launch's 0, then up through the game's own call.
	static void AdsShown(int n)
	{
		// Reflection is used because the field is private and static; the null target is what
		// setting a static field needs.
		typeof(MyAdsManager).GetField("numAdsShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		for (int i = 0; i < n; i++)
			MyAdsManager.ShowInterStitial();
	}

	// A TweenPress button at x,y whose MessageCallback names msg on target.
	static TweenPress Button(string msg, Component target, float x = 0, float y = 0, Action<TweenPress> setup = null) =>
		Make<TweenPress>(msg, b => { Box(b); b.EnableCallback = true; b.OJCallback = target.gameObject; b.MessageCallback = msg; b.timeEff = 0.1f; setup?.Invoke(b); }, null, x, y);

	/// <summary>
	/// Click plus 0.3 s, longer than the 0.1 s press effect, so the button's message has been sent.
	/// </summary>
	static void Press(float x, float y = 0)
	{
		Click(At(x, y));
		Engine.Run(0.3f);
	}

	// A scene's ButtonControl gets msg (from a button or the map's bus); returns the level loaded.
	static string Send(string msg)
	{
		Make<ButtonControl>("Control").SendMessage(msg);
		Engine.Frame(0.02f);
		return Application.loadedLevelName;
	}

	// The home menu: its buttons at x = -4, -2, 0, 2, 4.
	static void Home()
	{
		var control = Make<ButtonControl>("Control");
		// Each button is named after the message it sends to the ButtonControl.
		foreach (var (name, i) in new[] { "Play", "LoadMap", "MoreGame", "QuitGame", "Home" }.Select((n, i) => (n, i)))
			Button(name, control, i * 2 - 4);
	}

	[Fact]
	public void TermsOkLoadsHomeLoadingAndTheLinkOpensItsAddress()
	{
		// The engine prints each OpenURL call, which Printed captures to check the address.
		var terms = Make<TermOfUse>("Terms", t => t.LINKNPT = "http://terms");
		Button("OpenLinkHome", terms, 2);
		Button("PressOK", terms, -2);
		Assert.Contains("OpenURL: http://terms", Printed(() => Press(2)));
		Press(-2);
		Assert.Equal("HomeLoading", Application.loadedLevelName);
	}

	[Fact]
	public void HomeMenuPlaysOpensTheMapTheStoreQuitsAndGoesHome()
	{
		// Play from home is expected to load SelectLevel, unlock level 1 and show one
		// interstitial, taking the count from 0 to 1.
		AdsShown(0);
		Home();
		Press(-4);
		Assert.Equal(("SelectLevel", 1, 1), (Application.loadedLevelName, Pref("UnlockLevel1"), MyAdsManager.GetNumAdsShow()));
		Home();
		Press(-2);
		Assert.Equal("Map", Application.loadedLevelName);
		Home();
		// MoreGame opens MyAdsManager.myURL; Quit only sets Engine.Quitting and loads nothing.
		Assert.Contains("OpenURL: " + MyAdsManager.myURL, Printed(() => Press(0)));
		Press(2);
		Assert.True(Engine.Quitting);
		Press(4);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void WhilePausedTheLevelButtonsDoNothing()
	{
		// With time stopped, every level message is ignored: nothing loads and no PlayerPrefs key
		// is written.
		Time.timeScale = 0;
		foreach (var msg in new[] { "Play", "LoadMap", "Home", "PlayGame1", "ReplayGame1", "PlayDone1" })
			Assert.Null(Send(msg));
		Assert.Equal((0, 0, 0), (Pref("UnlockLevel1"), Pref("UnlockLevel2"), Pref("IsPlayGameNext")));
	}

	[Fact]
	public void PlayGameGoesThroughLoadingWhichShowsAnInterstitialThenPlays()
	{
		// With three shown, PlayGame4 saves Scene 4, unlocks level 4 and loads Loading. Loading's
		// interstitial raises the count to 4 and Play4 is loaded within 0.06 s. ReplayGame7 goes
		// straight to Play7.
		AdsShown(3);
		Assert.Equal("Loading", Send("PlayGame4"));
		Assert.Equal((4, 1), (Pref("Scene"), Pref("UnlockLevel4")));
		var loading = Make<Loading>("Loading");
		Assert.Contains("Interstitial shown", Printed(() => { loading.SendMessage("ShowInterStitial"); Engine.Run(0.06f); }));
		Assert.Equal(("Play4", 4), (Application.loadedLevelName, MyAdsManager.GetNumAdsShow()));
		Assert.Equal("Play7", Send("ReplayGame7"));
	}

	[Fact]
	public void TheTenthInterstitialIsTheLastAndLevelsThenStartAtOnce()
	{
		// After nine, the tenth interstitial still shows; from then on PlayGame6 skips Loading,
		// and the count stays at 10.
		AdsShown(9);
		Send("PlayGame5");
		Make<Loading>("Loading").SendMessage("ShowInterStitial");
		Engine.Run(0.06f);
		Assert.Equal(("Play5", 10), (Application.loadedLevelName, MyAdsManager.GetNumAdsShow()));
		Assert.Equal("Play6", Send("PlayGame6"));
		Assert.Equal((1, 10), (Pref("UnlockLevel6"), MyAdsManager.GetNumAdsShow()));
	}

	[Fact]
	public void PlayDoneUnlocksTheNextLevelAndLevel7KeepsANextOfMinusOne()
	{
		// PlayDone n unlocks n + 1 and saves it as next: PlayDone3 gives UnlockLevel4 = 1 and
		// IsPlayGameNext = 4. A saved -1 survives PlayDone7, and PlayDone10 goes Home with next
		// reset to 1.
		Assert.Equal("SelectLevel", Send("PlayDone3"));
		Assert.Equal((1, 4), (Pref("UnlockLevel4"), Pref("IsPlayGameNext")));
		Send("PlayDone7");
		Assert.Equal((1, 8), (Pref("UnlockLevel8"), Pref("IsPlayGameNext")));
		PlayerPrefs.SetInt("IsPlayGameNext", -1);
		Send("PlayDone7");
		Assert.Equal(-1, Pref("IsPlayGameNext"));
		Assert.Equal("Home", Send("PlayDone10"));
		Assert.Equal(1, Pref("IsPlayGameNext"));
	}

	// The level list scrolls to the target of the level saved as next: level 1's in 1 s, level 2's in 2 s.
	static void ScrollsTo(int level)
	{
		// Targets at y 5 and 9. The list must not be there at level - 0.1 s and must be there at
		// level + 0.1 s; for level 1 that is 0.9 s and 1.1 s.
		var targets = new[] { Go("Target1", null, 0, 5).transform, Go("Target2", null, 0, 9).transform };
		var list = Make<TweenScrollEff>("List", s =>
		{
			var l = s.gameObject.AddComponent<TweenSrollEff_LevelChoose>();
			l.Target = targets;
			l.TimeMove = new[] { 1f, 2f };
		});
		Engine.Run(level - 0.1f);
		Assert.NotEqual(targets[level - 1].position, list.transform.position);
		Engine.Run(0.2f);
		Assert.Equal(targets[level - 1].position, list.transform.position);
	}

	[Fact]
	public void LevelSelectLightsUnlockedLevelsAndScrollsToTheNextOne()
	{
		// A first visit on a fresh install: Home's Play, with nothing saved yet.
		Home();
		Press(-4);
		// With only level 1 unlocked by Play and nothing saved as next, the list goes to level 1's
		// target.
		ScrollsTo(1);
		PlayerPrefs.SetInt("UnlockLevel2", 1);
		PlayerPrefs.SetInt("IsPlayGameNext", 2);
		var lit = NewSprite();
		var grey = new Color(0.5f, 0.5f, 0.5f, 1);
		// Three level buttons at x -2, 0 and 2 start grey, with their box and RandomEffButton off.
		// Levels 1 and 2 are unlocked, so only they are expected to get the lit sprite, white
		// colour and both components enabled.
		var levels = Enumerable.Range(1, 3).Select(n => Make<CheckActive>("Level" + n, c =>
		{
			c.level = n;
			c.imgActive = lit;
			c.IsActiveEffJump = true;
			Box(c).enabled = false;
			c.gameObject.AddComponent<SpriteRenderer>().color = grey;
			c.gameObject.AddComponent<RandomEffButton>().enabled = false;
		}, null, n * 2 - 4)).ToArray();
		foreach (var c in levels)
		{
			bool on = c.level < 3;
			var r = c.GetComponent<SpriteRenderer>();
			Assert.Equal((on, on, on ? lit : null, on ? new Color(1, 1, 1, 1) : grey),
				(c.GetComponent<Collider2D>().enabled, c.GetComponent<RandomEffButton>().enabled, r.sprite, r.color));
		}
		// IsPlayGameNext is 2, so this new list heads for the second target and takes 2 s.
		ScrollsTo(2);
	}

	// Runs some seconds; returns the largest scale and lift the object reached.
	static (double, double) Idle(Transform t, float seconds)
	{
		// Samples every 0.02 s frame (2 s gives 100 frames) and rounds to two places so the float
		// results compare exactly.
		float scale = 1, lift = 0, y = t.position.y;
		for (int i = 0; i < seconds / 0.02f; i++)
		{
			Engine.Frame(0.02f);
			scale = Math.Max(scale, t.localScale.x);
			lift = Math.Max(lift, t.position.y - y);
		}
		return (Math.Round(scale, 2), Math.Round(lift, 2));
	}

	[Fact]
	public void LevelButtonsAndHomeBackgroundPlayTheirIdleEffectsAndComeBackToRest()
	{
		// Each row is button or home background, random seed, run time, largest scale and largest
		// lift. For example, a button with seed 1 reaches scale 1.3 with no lift in 2 s, while the
		// background with seed 3 only lifts by 0.15 in 5 s. Every row must end back at (1, 1) with
		// scale 1.
		foreach (var (home, seed, time, scale, lift) in new[] { (false, 1, 2f, 1.3, 0), (false, 2, 3.5f, 1.2, 0.3), (false, 3, 3f, 1.2, 0.3), (true, 1, 4f, 1.1, 0), (true, 3, 5f, 1, 0.15) })
		{
			UnityEngine.Random.InitState(seed);
			var t = home ? Make<RandomHomeBG>("BG", null, null, 1, 1).transform : Make<RandomEffButton>("Button", null, null, 1, 1).transform;
			Assert.Equal((scale, lift), Idle(t, time));
			Assert.Equal((At(1, 1), new Vector3(1, 1, 1)), (t.position, t.localScale));
			// Destroyed with a frame after it, so the next row starts without this object.
			UnityEngine.Object.Destroy(t.gameObject);
			Engine.Frame(0.02f);
		}
	}

	/// <summary>
	/// Three stops at x 0, 3 and 6 for levels 1 to 3, each with its own sprite.
	/// </summary>
	static PosMark[] Stops(float y) => Enumerable.Range(0, 3).Select(i => new PosMark { _myTransform = Go("Stop", null, i * 3, y).transform, _mySprite = NewSprite(), _myLevel = i + 1 }).ToArray();

	// The map: the bus with its stops for levels 1-3 at x = 0, 3, 6 (y = 0 going on, y = 1 coming back).
	static Bus Map(int level)
	{
		var control = Make<ButtonControl>("Control");
		var bus = Make<Bus>("Bus", b => { b.gameObject.AddComponent<SpriteRenderer>(); b._PosMark = Stops(0); b._PosMarkToBack = Stops(1); b._ButtonControl = control; b.LevelEndMove = level; });
		Engine.Frame(0.02f);
		return bus;
	}

	[Fact]
	public void BusRidesStopByStopToTheChosenLevelSavesItsStopAndStartsTheLevel()
	{
		// From ten interstitials on, a level starts without Loading, so the bus ride ends directly
		// in a Play scene.
		AdsShown(10);
		// A saved stop index of 1 puts the bus on stop 1 (x = 3) with that stop's sprite.
		PlayerPrefs.SetInt("IndexBeginMove", 1);
		var bus = Map(3);
		Assert.Equal((At(3), bus._PosMark[1]._mySprite), (bus.transform.position, bus.GetComponent<SpriteRenderer>().sprite));
		// Going to level 3 at x 6, the bus is between 3.5 and 5.5 after 1.5 s. After 2.1 s Play3
		// is loaded, the stop index is 2 and IsMoveNext is 0.
		bus.SendMessage("MoveNext");
		Engine.Run(1.5f);
		Assert.InRange(bus.transform.position.x, 3.5f, 5.5f);
		Engine.Run(0.6f);
		Assert.Equal(("Play3", 2, 0), (Application.loadedLevelName, Pref("IndexBeginMove"), Pref("IsMoveNext")));
		// From stop 2 the bus starts at x 6; moving back to level 1 saves index 0 and IsMoveNext
		// 1, so the next map starts on the back row at (0, 1).
		bus = Map(1);
		Assert.Equal(At(6), bus.transform.position);
		bus.SendMessage("MoveBack");
		Engine.Run(3.1f);
		Assert.Equal(("Play1", 0, 1), (Application.loadedLevelName, Pref("IndexBeginMove"), Pref("IsMoveNext")));
		Assert.Equal(At(0, 1), Map(2).transform.position);
	}

	[Fact]
	public void SoundSettingSwitchesSoundItsSpriteAndTheMusicOffAndOn()
	{
		var bg = Opening.Build();
		Engine.Run(3.1f);
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Sprite on = NewSprite(), off = NewSprite();
		var render = Make<SoundSetting>("Sound", s => { s.sprite_music = on; s.sprite_nomusic = off; }).gameObject.AddComponent<SpriteRenderer>();
		Button("Setting", render);
		// A draggable at x = 3 whose press is expected to play the touch sound only while sound is
		// on.
		var item = Make<DrapItem>("Item", d => Box(d), null, 3, 0);
		Engine.Frame(0.02f);
		Assert.Same(on, render.sprite);
		Press(0);
		// Switching sound off saves IsSound 1, shows the off sprite and stops the music.
		Assert.Equal((1, off, false), (Pref("IsSound"), render.sprite, bg.audioBG.isPlaying));
		// SetSoundBG swaps in clip 1 but, with sound off, nothing plays, and pressing the item
		// plays no touch sound either.
		Make<SetSoundBG>("Music", s => { s.SetSound = true; s.index = 1; });
		Press(3);
		Assert.Equal((bg.soundBG[1], false, false), (bg.audioBG.clip, bg.audioBG.isPlaying, bg.audioTouch.isPlaying));
		Press(0);
		// Switching back saves IsSound 0, shows the on sprite and restarts the music; a second
		// later the item's press plays the touch sound.
		Assert.Equal((0, on, true), (Pref("IsSound"), render.sprite, bg.audioBG.isPlaying));
		Engine.Run(1);
		Press(3);
		Assert.True(bg.audioTouch.isPlaying);
	}

	[Fact]
	public void PauseDialogContinuesTheGameOrQuitsIt()
	{
		var rays = new[] { Make<GraphicRaycaster>("Canvas"), Make<GraphicRaycaster>("Canvas2") };
		var dialog = Make<DialogQuit>("Dialog", d => d.ShowBanner = true);
		foreach (var (mess, x) in new[] { ("ContinueGame", -2), ("QuitGame", 2) })
			Make<PressButtonInDialogQuit>(mess, p => { Box(p); p.mess = mess; p.OJReceive = dialog.gameObject; }, dialog.gameObject, x);
		// Puts the game in the paused state the dialog expects: dialog shown, both raycasters off,
		// time stopped, audio paused.
		void Pause()
		{
			dialog.gameObject.SetActive(true);
			foreach (var r in rays)
				r.enabled = false;
			Time.timeScale = 0;
			AudioListener.pause = true;
		}
		Pause();
		// Continue prints the banner line, turns both raycasters back on, restores time and audio,
		// and hides the dialog.
		Assert.Contains("Banner shown", Printed(() => Click(At(-2))));
		Assert.Equal((true, true, 1f, false, false), (rays[0].enabled, rays[1].enabled, Time.timeScale, AudioListener.pause, dialog.gameObject.activeSelf));
		Pause();
		// Quit also restores time and audio besides setting Quitting.
		Click(At(2));
		Assert.Equal((true, 1f, false), (Engine.Quitting, Time.timeScale, AudioListener.pause));
	}

	[Fact]
	public void TweenPressAndTweenPress2ScaleTheButtonThenSendTheMessage()
	{
		var c = Character();
		var anim = c.GetComponent<Animator>();
		var buttons = new Component[] { Button("Holding", c), Make<TweenPress2>("Button2", p => { Box(p); p.EnableCallback = true; p.OJCallback = c.gameObject; p.MessageCallback = "Holding"; p.timeEff = 0.1f; }, null, 3) };
		foreach (var b in buttons)
		{
			// Stand puts the state back to 0 before each button is tried.
			c.Stand();
			Click(b.transform.position);
			Engine.Run(0.06f);
			// About 0.08 s after the press the button is scaled below 0.95 and Holding has not
			// been sent; by 0.28 s the scale is back to 1 and the state is 3.
			Assert.True(b.transform.localScale.x < 0.95f);
			Assert.Equal(0, anim.GetInteger("state"));
			Engine.Run(0.2f);
			Assert.Equal((1f, 3), (b.transform.localScale.x, anim.GetInteger("state")));
		}
	}

	[Fact]
	public void TweenPressInUICountsOnlyShortPressesBegunInsideItsBoundsAndThenDisablesItsCollider()
	{
		var c = Character();
		var anim = c.GetComponent<Animator>();
		// The 4 by 4 box is bigger than the bounds set by the four markers, which run from -1 to 1
		// on each axis.
		Button("Holding", c, 0, 0, b =>
		{
			b.GetComponent<BoxCollider2D>().size = new Vector2(4, 4);
			b.PressInUI = b.CheckTouchByX = b.CheckTouchByY = b.DisableCollider = true;
			b.Min_x = Go("MinX", null, -1).transform;
			b.Max_x = Go("MaxX", null, 1).transform;
			b.Min_Y = Go("MinY", null, 0, -1).transform;
			b.Max_Y = Go("MaxY", null, 0, 1).transform;
		});
		// A drag of 0.5 from the centre and presses at x or y = ±1.5 (inside the box, outside the
		// bounds) count for nothing; only the last, a drag of 0.3, sends Holding.
		foreach (var (from, to) in new[] { (At(0), At(0.5f)), (At(1.5f), At(1.5f)), (At(-1.5f), At(-1.5f)), (At(0, 1.5f), At(0, 1.5f)), (At(0, -1.5f), At(0, -1.5f)), (At(0), At(0.3f)) })
		{
			Assert.Equal(0, anim.GetInteger("state"));
			Drag(from, to);
			Engine.Run(0.3f);
		}
		Assert.Equal(3, anim.GetInteger("state"));
		// DisableCollider turns the box off after the counted press, so a later press leaves the
		// state at 0.
		c.Stand();
		Press(0);
		Assert.Equal(0, anim.GetInteger("state"));
	}

	[Fact]
	public void AdsHideTheBannerAtStartShowItPerScreenAndStopInterstitialsAtTen()
	{
		Engine.Frame(0.02f);
		// A new MyAdsManager hides the banner in its first frame; each SoundEffect shows or hides
		// it depending on ShowBanner.
		Assert.Equal("Banner hidden", Printed(() => { Make<MyAdsManager>("Ads2"); Engine.Frame(0.02f); }).Trim());
		Assert.Equal("Banner shown", Printed(() => Make<SoundEffect>("Screen", s => s.ShowBanner = true)).Trim());
		Assert.Equal("Banner hidden", Printed(() => Make<SoundEffect>("Screen2")).Trim());
		AdsShown(9);
		// After nine, the tenth interstitial prints, the eleventh prints nothing, and the count
		// stays at 10.
		Assert.Equal("Interstitial shown", Printed(MyAdsManager.ShowInterStitial).Trim());
		Assert.Equal("", Printed(MyAdsManager.ShowInterStitial));
		Assert.Equal(10, MyAdsManager.GetNumAdsShow());
	}

	// The photo just saved to /mnt/sdcard, or to the app's own folder where there is none (the code names the file by the time and date), checked and deleted.
	static void Saved(DateTime since)
	{
		// Takes the newest PNG whose name ends with today's date in the MMddyyyy format.
		var file = new DirectoryInfo(Directory.Exists("/mnt/sdcard") ? "/mnt/sdcard" : Application.persistentDataPath).GetFiles("*" + DateTime.Now.ToString("MMddyyyy") + ".png").OrderBy(f => f.LastWriteTime).Last();
		Assert.True(file.LastWriteTime >= since);
		// A PNG file starts with one byte followed by the ASCII letters PNG, so bytes 1 to 3 are
		// read.
		Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(file.FullName), 1, 3));
		file.Delete();
	}

	[Fact]
	public void PhotoShowsTheCapturedPictureSavesItAndFinishesTheFirstTime()
	{
		// One second of slack so that a file written as the test starts still passes the >= check.
		var since = DateTime.Now.AddSeconds(-1);
		Sfx();
		// The camera clears to red, so pixel (7, 5), the last pixel of the 8 by 6 render texture,
		// must be red.
		var cam = Make<Camera>("PhotoCamera", c => c.backgroundColor = new Color(1, 0, 0, 1));
		var popup = Go("PopupFinish");
		var finish = Make<FinishScreen>("Finish", f => f.PopupFinish = popup);
		GameObject bt1 = Go("Buttons1"), bt2 = Go("Buttons2");
		bt1.SetActive(true);
		bt2.SetActive(true);
		var close = Make<CloseCapture>("Frame", c => { c.gr = c.gameObject; c.gr_button1 = bt1; c.gr_button2 = bt2; c.gameObject.AddComponent<Animator>(); }, null, 0, 0, false);
		var frame = close.gameObject.AddComponent<SpriteRenderer>();
		var cap = Make<Capture>("Capture", c => { c.camera = cam; c.renderTexture = new RenderTexture(8, 6, 24); c.imgKhunghinh = frame; c.Khunghinh = close.gameObject; c.finishsc = finish; c.GrBT1 = bt1; c.GrBT2 = bt2; });
		var save = Make<SaveImg>("Save", s => { s.cap = cap; s.Khunghih = close.gameObject; }, close.gameObject);
		Engine.Frame(0.02f);
		// Capturing hides both button groups and shows the frame with the 8-wide shot as its
		// sprite.
		cap.SendMessage("CaptureScreen");
		var shot = frame.sprite.texture;
		Assert.Equal((false, false, true, 8, new Color(1, 0, 0, 1)), (bt1.activeSelf, bt2.activeSelf, close.gameObject.activeSelf, shot.width, shot.GetPixel(7, 5)));
		// The first save closes the frame, shows the finish popup and writes the file.
		save.SendMessage("Save");
		Assert.Equal((false, true), (close.gameObject.activeSelf, popup.activeSelf));
		Saved(since);
		popup.SetActive(false);
		// RunAniClose sets state 1 and CloseCap brings back both button groups and hides the
		// frame. A later save still writes a file but leaves the finish popup hidden.
		cap.SendMessage("CaptureScreen");
		close.SendMessage("RunAniClose");
		Assert.Equal(1, close.GetComponent<Animator>().GetInteger("state"));
		close.SendMessage("CloseCap");
		Assert.Equal((true, true, false), (bt1.activeSelf, bt2.activeSelf, close.gameObject.activeSelf));
		cap.SendMessage("CaptureScreen");
		save.SendMessage("Save");
		Assert.Equal((false, false), (close.gameObject.activeSelf, popup.activeSelf));
		Saved(since);
	}

	[Fact]
	public void PopupPlaysItsClipsInTurnThenClosesAndActivatesItsReceiver()
	{
		GameObject mouth = Go("MouthDF"), speak = Go("MouthSpeak"), text = Go("Text");
		mouth.SetActive(true);
		var item = Make<ActiveToPlay>("Item", a => Box(a).enabled = false, null, 0, 0, false);
		// After the 0.2 s delay, the 1 s clip should switch to the 0.5 s clip at about 1.2 s and
		// end at about 1.7 s. The checks at 0.1, 1.16, 1.26, 1.66 and 1.82 s fall on either side
		// of those times.
		var popup = Make<ShowPopup>("Popup", p => { p.timeDelayPlaySound = 0.2f; p.audio_popup = Clip(1); p.audio_popup2 = Clip(0.5f); p.MouthDF = mouth; p.MouthSpeak = speak; p.TextPopup = text; p.OJReceiveMess = item.gameObject; p.mess = "Active"; });
		var audio = popup.GetComponent<AudioSource>();
		Engine.Run(0.1f);
		Assert.False(text.activeSelf);
		Engine.Run(1.06f);
		Assert.Equal((true, true, false, popup.audio_popup, true), (text.activeSelf, speak.activeSelf, mouth.activeSelf, audio.clip, audio.isPlaying));
		Engine.Run(0.1f);
		Assert.Equal((popup.audio_popup2, true), (audio.clip, audio.isPlaying));
		Engine.Run(0.4f);
		Assert.False(item.gameObject.activeSelf);
		Engine.Run(0.16f);
		Assert.True(speak == null);
		// At the end the speaking mouth is destroyed, the default mouth is back, and the receiver
		// gets Active, which turns on its object and its collider.
		Assert.Equal((true, false, false, true, true), (mouth.activeSelf, text.activeSelf, audio.isPlaying, item.gameObject.activeSelf, item.GetComponent<Collider2D>().enabled));
	}

	[Fact]
	public void FinishShowsTheChecklistWhenThereIsOneElseTheFinishPopupWithItsSound()
	{
		var sfx = Sfx();
		sfx.audio_Finish = Clip(2);
		sfx.audio_showChecklist = Clip();
		var audio = sfx.GetComponent<AudioSource>();
		GameObject list = Go("Checklist"), popup = Go("PopupFinish"), next = Go("Next");
		next.SetActive(true);
		var finish = Make<FinishScreen>("Finish", f => { f.PopupChecklist = list; f.PopupFinish = popup; f.btNext = next; });
		// With a checklist, Finish shows it with its own sound. Call_ShowPopupFinish then hides it
		// and, within 1.1 s, shows the finish popup, hides Next and plays the finish clip. Without
		// a checklist, Finish shows the popup at once.
		finish.Finish();
		Assert.Equal((true, false, sfx.audio_showChecklist, true), (list.activeSelf, popup.activeSelf, audio.clip, audio.isPlaying));
		finish.SendMessage("Call_ShowPopupFinish");
		Engine.Run(1.1f);
		Assert.Equal((false, true, false, sfx.audio_Finish, true), (list.activeSelf, popup.activeSelf, next.activeSelf, audio.clip, audio.isPlaying));
		popup.SetActive(false);
		audio.Stop();
		Make<FinishScreen>("Finish2", f => f.PopupFinish = popup).Finish();
		Assert.Equal((true, sfx.audio_Finish, true), (popup.activeSelf, audio.clip, audio.isPlaying));
	}

	[Fact]
	public void DraggedItemFollowsThePointerGoesBackAndTakesPressesAgainASecondLater()
	{
		Sprite up = NewSprite(), down = NewSprite();
		GameObject help1 = Go("Help1"), help2 = Go("Help2");
		help1.SetActive(true);
		var item = Make<DrapItem>("Item", d =>
		{
			Box(d);
			var r = d.gameObject.AddComponent<SpriteRenderer>();
			r.sprite = up;
			r.sortingOrder = 2;
			d.SpriteRenderChange = r;
			d.ChangeSpriteOnMouseDown = true;
			d.Sprite_Down = down;
			// While held, the sorting order rises by layerDrapSub: 2 + 10 = 12.
			d.layerDrapSub = 10;
			d.Help1 = help1;
			d.Help2 = help2;
		}, null, -2);
		var render = item.GetComponent<SpriteRenderer>();
		(bool, bool, Sprite, int) Seen() => (help1.activeSelf, help2.activeSelf, render.sprite, render.sortingOrder);
		Engine.Frame(0.02f);
		Drag(At(-2), At(1, 1), false);
		Assert.Equal((At(1, 1), (false, true, down, 12)), (item.transform.position, Seen()));
		Engine.Release();
		// Half a second after release both helps are off and the sprite is back, but the order is
		// still 12. A press at that moment does not pick the item up; 0.3 s later it is back at
		// (-2, 0) with order 2 and can be dragged again.
		Engine.Run(0.5f);
		Assert.Equal((false, false, up, 12), Seen());
		Press(item.transform.position.x, item.transform.position.y);
		Assert.False(help2.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal((At(-2), (true, false, up, 2)), (item.transform.position, Seen()));
		Drag(At(-2), At(2), false);
		Assert.Equal((At(2), (false, true, down, 12)), (item.transform.position, Seen()));
	}

	[Fact]
	public void ActiveLightsTheItemAndTweenManagerMovesInAndOutThenDestroys()
	{
		var help = Go("Help");
		var item = Make<ActiveToPlay>("Item", a =>
		{
			Box(a).enabled = false;
			a.gameObject.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
			a.gameObject.AddComponent<Animator>().enabled = false;
			a.ActiveAnimator = true;
			a.StateAnimatorActive = 2;
			a.Help = help;
		});
		// Active shows the help, turns the colour white, enables the collider and the Animator,
		// and sets state 2.
		item.SendMessage("Active");
		var anim = item.GetComponent<Animator>();
		Assert.Equal((true, new Color(1, 1, 1, 1), true, true, 2), (help.activeSelf, item.GetComponent<SpriteRenderer>().color, item.GetComponent<Collider2D>().enabled, anim.enabled, anim.GetInteger("state")));
		var group = Go("Group", null, 3, 1);
		group.SetActive(true);
		// The panel's local position is checked under a group at (3, 1). It tweens from (0, -5) to
		// (0, 2) in 0.5 s, and SetPositionDefault snaps it back at once.
		var panel = Make<TweenManager>("Panel", t => { t.posNew = At(0, 2); t.TimeMove = 0.5f; }, group, 0, -5);
		panel.MoveToNewPosition(false);
		Engine.Run(0.6f);
		Assert.Equal(At(0, 2), panel.transform.localPosition);
		panel.SendMessage("SetPositionDefault");
		Assert.Equal(At(0, -5), panel.transform.localPosition);
		panel.MoveToNewPosition(false);
		Engine.Run(0.6f);
		// Moving back with destroy set, the panel is still on its way at 0.4 s (y below 0) and is
		// destroyed by 0.6 s.
		panel.MoveBackPositionDefault(true);
		Engine.Run(0.4f);
		Assert.True(panel.transform.localPosition.y < 0);
		Engine.Run(0.2f);
		Assert.True(panel == null);
	}

	[Fact]
	public void HelpsShowWhilePressed()
	{
		GameObject h1 = Go("Help1"), h2 = Go("Help2"), bowl = Go("Bowl"), h3 = Go("Arrow", bowl);
		bowl.SetActive(true);
		Make<ShowHelps>("Spoon", s => { Box(s); s.Helps = new[] { h1 }; }, null, -3);
		Make<ShowHelpMulti>("Cup", s => { Box(s); s.HelpEnds = new[] { h2 }; });
		Make<GetHelpWithName>("Fork", s => { Box(s); s.nameTarget = "Bowl"; }, null, 3);
		// Each help shows while its item is pressed and hides on release. For the fork, the help
		// is the Arrow child of the object named Bowl.
		foreach (var (x, help) in new[] { (-3, h1), (0, h2), (3, h3) })
		{
			Engine.Press(At(x));
			Engine.Frame(0.02f);
			Assert.True(help.activeSelf);
			Engine.Release();
			Engine.Frame(0.02f);
			Assert.False(help.activeSelf);
		}
	}

	[Fact]
	public void CharactersSmileAndStandAgainPupilsFollowThePointerAndEffectsShowAndGo()
	{
		var c = Character();
		var anim = c.GetComponent<Animator>();
		// Smile sets state 1 and plays a sound; the state stays 1 at 1.9 s and is back to 0 by 2.1
		// s.
		c.Smile();
		Assert.Equal((1, true), (anim.GetInteger("state"), c.GetComponent<AudioSource>().isPlaying));
		Engine.Run(1.9f);
		Assert.Equal(1, anim.GetInteger("state"));
		Engine.Run(0.2f);
		Assert.Equal(0, anim.GetInteger("state"));
		c.Sad();
		Assert.Equal(2, anim.GetInteger("state"));
		c.Holding();
		Assert.Equal(3, anim.GetInteger("state"));
		var face = Go("Face");
		face.transform.position = new Vector3(4, 2, -1);
		face.SetActive(true);
		// The pupil rests at local (1, 1) under the face; the pointer at (0, 3) moves it to (0.97,
		// 1) and the pointer at (5, -3) moves it to (1, 0.97).
		var pupil = Make<EyeController>("Pupil", null, face, 1, 1).transform;
		foreach (var (to, seen) in new[] { (At(0, 3), At(0.97f, 1)), (At(5, -3), At(1, 0.97f)) })
		{
			Engine.MoveTo(to);
			Engine.Frame(0.02f);
			Assert.Equal(seen, pupil.localPosition);
		}
		// The spark prefab sits under an inactive object. Its copy is placed at (2, 3) with
		// sorting order 5 on the Particle layer and, with timeLife 1, is gone between 0.9 and 1.1
		// s.
		var spark = Make<SortingLayer>("Spark", s => { s.gameObject.AddComponent<SpriteRenderer>(); s.IsSortLayer = s.IsDestroy = true; s.layer = 5; s.timeLife = 1; }, Go("Prefabs"));
		Make<EffDoneAction>("Effects", e => e.effs = new[] { spark.gameObject }).CreatEff(Go("Place", null, 2, 3).transform);
		var copy = GameObject.Find("Spark(Clone)").GetComponent<SpriteRenderer>();
		Assert.Equal((At(2, 3), 5, "Particle"), (copy.transform.position, copy.sortingOrder, copy.sortingLayerName));
		Engine.Run(0.9f);
		Assert.True(copy != null);
		Engine.Run(0.2f);
		Assert.True(copy == null);
	}
}
