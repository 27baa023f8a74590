// The smoothie level: making the smoothie, then serving, decorating and scoring it.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared helpers for level tests that drive scenes by messages, waits, drags and clicks at fixed
/// points.
/// </summary>
public abstract class LevelTest : GameTest
{
	/// <summary>
	/// Draggables default to x -3 (L), the blender sits at R, and knives are built at (-3,2), which
	/// is K.
	/// </summary>
	protected static readonly Vector3 L = new Vector3(-3, 0), C = Vector3.zero, R = new Vector3(3, 0), K = new Vector3(-3, 2);

	// A message a scene or an animation sends to an active object.
	protected static void Send(string o, string m) => Find(o).SendMessage(m);

	/// <summary>
	/// GameObject.Find returns only active objects, so a null result means the object is destroyed
	/// or hidden.
	/// </summary>
	protected static GameObject Find(string n) => GameObject.Find(n);

	protected static void Wait(float s) => Engine.Run(s);

	/// <summary>
	/// Creates the object through Go and forces it active.
	/// </summary>
	protected static GameObject On(string n, GameObject p = null, float x = 0, float y = 0)
	{
		var g = Go(n, p, x, y);
		g.SetActive(true);
		return g;
	}

	/// <summary>
	/// The Animator is added before f runs, so the setup code and the component can already use it.
	/// </summary>
	protected static T Animated<T>(string n, Action<T> f, GameObject p = null, float x = 0, float y = 0, bool a = true) where T : Component
		=> Make<T>(n, t => { t.gameObject.AddComponent<Animator>(); f(t); }, p, x, y, a);

	// A draggable item, hidden until something shows it; a waiting one has its collider off until it is made active.
	protected static T Draggable<T>(string n, Action<T> f, GameObject p = null, float x = -3, bool wait = false) where T : Component
		=> Make<T>(n, t =>
		{
			// Each draggable is built inactive at (x, 0) and stays hidden until game code
			// activates it.
			t.gameObject.AddComponent<DrapItem>();
			t.gameObject.AddComponent<TweenManager>();
			Box(t).enabled = !wait;
			f?.Invoke(t);
		}, p, x, 0, false);
}

public class SmoothieTest : LevelTest
{
	/// <summary>
	/// Builds the eighth level's scene and returns the cup-choice group and the finished-blender
	/// group, which the second test activates to skip the making stage.
	/// </summary>
	static (GameObject ui, GameObject done) Level8()
	{
		var s = Sfx();
		var e = Effects();
		var ch = Character();
		// The character starts disabled; the first intro message turns it on.
		ch.enabled = false;
		var im = Make<lv8_ItemManager>("IM", null, null, 0, 0, false);
		var cam = Camera.main.gameObject.AddComponent<lv8_CamMove>();
		// The score group sits at x 9 and starts inactive. HD is active and HS is not until
		// scoring shows it.
		var cd = Make<Chamdiem>("Score", c =>
		{
			(c.HandDf, c.HandScore, c.imgscore) = (On("HD"), Go("HS"), new[] { NewSprite() });
			c.renderscore = c.gameObject.AddComponent<SpriteRenderer>();
			c.finishsc = Make<FinishScreen>("Fin", f => f.PopupFinish = Go("Win"));
			// C1 carries the coordinates (1,2) that the scored cup later takes as its local
			// position under Score.
			c.transformConfix = new[] { Go("C0").transform, Go("C1", null, 1, 2).transform };
		}, null, 9, 0, false);
		cam.Fade = Go("Fade");
		cam.GrChamdiem = cd.gameObject;
		Make<Lv8_PopUpManager>("Pop", p =>
		{
			p.listPopup = new[] { Go("P1"), Go("P2") };
			p.ListSound = new[] { Clip(), Clip() };
			// A single Animator serves as both chef popups.
			p.PopupBeptruong1 = p.PopupBeptruong2 = p.gameObject.AddComponent<Animator>();
			(p.charcontrol, p.ItemManager, p.chamdiemCtrl) = (ch, im.gameObject, cd);
		});
		var cup2 = Animated<Coc2>("Coc2", c => { Box(c); c.effManager = e; c.charcontrol = ch; c.itemManager = im; }, null, 0, 0, false);
		// Every cut fruit uses this collider of the second cup as its drop target.
		var t = cup2.GetComponent<Collider2D>();
		var batda = Draggable<DrapBatda>("Batda", null);
		var cup1 = Animated<lv8_coc1>("Coc1", c => { Box(c); (c.Batda, c.Coc2, c.soundplay, c.effManager, c.charcontrol, c.itemManager) = (batda.gameObject, cup2.gameObject, s, e, ch, im); }, null, 0, 0, false);
		batda.Target = cup1.gameObject;
		// Index i holds the group of fruit i, so Gr1–Gr4 line up with In1–In4.
		var g = new GameObject[5];
		for (int i = 1; i < 5; i++)
			g[i] = Go("Gr" + i).AddComponent<TweenManager>().gameObject;
		var st = Draggable<DrapDautay>("Cut", d => { d.Target = t; d.DautaytrongCoc = Go("In1"); d.charcontrol = ch; d.effmanager = e; d.itemmanager = im; }, g[1], -3, true);
		var dt = Animated<Dautay>("Fruit", d => { d.Dautay2 = st.gameObject; d.soundplay = s; d.effmanager = e; d.Dao = Go("Dao"); }, g[1], -3);
		Animated<CatDautay>("Knife", k => { Box(k); k.Dautay = dt.gameObject; k.myHelp = Go("H"); }, g[1], -3, 2);
		// The next three fruits: cut, then dropped in the cup.
		void Fruit<T>(int i) where T : Component
		{
			// dynamic lets one helper set Target, FruitDone and the other fields on three
			// unrelated drag types; a missing field fails only when this runs.
			var cut = Draggable<T>("Cut", f => { dynamic d = f; d.Target = t; d.FruitDone = Go("In" + i); d.charcontrol = ch; d.effmanager = e; d.itemmanager = im; }, g[i], -3, true);
			var fr = Animated<GotTraicay2>("Fruit", f => { f.FruitCut = cut.gameObject; f.soundplay = s; f.effmanager = e; }, g[i], -3);
			Animated<CutFruit>("Knife", k => { Box(k); k.Fruit = fr.gameObject; k.myHelp = Go("H"); }, g[i], -3, 2);
		}
		Fruit<DrapFruit2>(2);
		Fruit<DrapFruit3>(3);
		Fruit<DrapFruit4>(4);
		var ms = Animated<lv8_Maysaysinhto>("Maysay", m => { Box(m); m.Coc = Go("X"); m.effManager = e; m.charcontrol = ch; m.itemManager = im; m.audiorun = Clip(); }, null, 3, 0, false);
		// The crank is a child of the blender at local (0,2), so it lands at world (3,2), the
		// point the first test clicks. Its collider starts off.
		ms.Tayquay = Make<Tayquay>("Crank", c => { Box(c).enabled = false; c.gameObject.AddComponent<ActiveToPlay>(); c.myHelp = Go("H"); c.maysay = ms; }, ms.gameObject, 0, 2).gameObject;
		cup2.milk = Draggable<DrapMilk>("Milk", m => m.Target = cup2.gameObject).gameObject;
		cup2.Coc3 = Draggable<DrapCoc3>("Coc3", d => { d.Target = ms.GetComponent<Collider2D>(); d.soundplay = s; d.effManager = e; d.maysay = ms; }, null, 0).gameObject;
		var done = Go("Done", null, 3);
		done.AddComponent<TweenManager>();
		// The jug itself is active, so it shows as soon as Done does.
		Draggable<DoNuocTraicayVoCoc>("Jug", null, done, 0).gameObject.SetActive(true);
		var ui = Go("UI");
		ui.AddComponent<TweenManager>();
		(im.Coc1, im.Batda, im.GrGotTraicay1, im.GrGotTraicay2, im.GrGotTraicay3, im.GrGotTraicay4) = (cup1.gameObject, batda.gameObject, g[1], g[2], g[3], g[4]);
		(im.Milk, im.Maysay, im.MaysayDone, im.UICocSelect) = (cup2.milk, ms.gameObject, done, ui);

		// Serving: two cups to choose from, two decor groups, the first one with two decorations.
		GameObject d1 = Go("D1"), d2 = Go("D2");
		d1.AddComponent<TweenManager>();
		d2.AddComponent<TweenManager>();
		var man = Make<CocKemToShowManager>("Man", m => { m.grUICoc = ui; m.grUIOnghut = d1; m.grUIKem = d2; });
		man.cockem = new GameObject[2];
		// One array is shared as the score's, the manager's and this method's decor groups.
		var deco = cd.grKem = man.cockemTrangtri = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			var dc = deco[i] = Go("Deco" + i).AddComponent<TweenManager>().gameObject;
			man.cockem[i] = Animated<CocKem>("Cup" + i, c =>
			{
				Box(c).tag = "CocKemTarget";
				(c.BinhnuocTraicay, c.CocKemTrangtri, c.charcontrol, c.effManager, c.Maysay, c.grkemManager) = (Go("B"), dc, ch, e, done, man);
			}, null, 0, 0, false).gameObject;
			Make<UICocSelect>("Pick" + i, u => { u.manager = man; u.index = i; }, ui);
		}
		// Root starts at scale zero, and the test sends ShowRoot before any decoration is dragged.
		var tm = Make<TrangtriCocManager>("TM", m => { m.root = On("Root", d1); m.root.transform.localScale = Vector3.zero; m.ItemCoc = new GameObject[2]; }, d1);
		for (int j = 0; j < 2; j++)
		{
			// The two targets sit at local y 2 and -2 under Deco1, the points the second test
			// drags to.
			var tg = On("Tg" + j, deco[1], 0, 2 - 4 * j);
			tg.AddComponent<SpriteRenderer>();
			var box = Box(tg.transform);
			// Both decorations start at L under D1, so each Drag from L picks up whichever one is
			// still there.
			tm.ItemCoc[j] = Draggable<TrangtriCoc>("Dec", d =>
			{
				d.gameObject.AddComponent<SpriteRenderer>().sprite = NewSprite();
				(d.Target, d.soundplay, d.effManager, d.charcontrol, d.Manager) = (box, s, e, ch, tm);
			}, d1).gameObject;
		}
		Make<CloseDecor>("Close", c => { c.decor1 = d1; c.decor2 = d2; c.cammove = cam; });
		return (ui, done);
	}

	[Fact]
	public void SmoothieIsMadeThenTheCupChoiceShows()
	{
		Level8();
		Engine.Frame(0.02f);
		Send("Pop", "PlayAudioIntro_1");
		Wait(1.6f);
		Assert.True(Find("Char").GetComponent<CharControl>().enabled);
		Assert.Null(Find("P1"));
		// This drags the item at L into the first cup at C.
		Drag(L, C);
		Send("Coc1", "Done");
		Wait(1.1f);
		for (int k = 1; k < 5; k++)
		{
			// Each round clicks the knife, ends the fruit's animation, drags the cut piece into
			// the cup and waits for its group to be removed.
			Click(K);
			Send("Fruit", "Done");
			Drag(L, C);
			Wait(3.6f);
			Assert.Null(Find("Gr" + k));
		}
		Drag(L, C);
		Send("Coc2", "Done");
		Wait(3.6f);
		Assert.Null(Find("Milk"));
		// This drags the third cup from C onto the blender at R.
		Drag(C, R);
		Wait(1.1f);
		Click(new Vector3(3, 2));
		var blender = Find("Maysay");
		Assert.True(blender.GetComponent<AudioSource>().isPlaying);
		Send("Maysay", "DoneAction");
		Wait(2.6f);
		Assert.True(blender == null && Find("Jug") != null && Find("Pick1") != null);
		for (int k = 1; k < 5; k++)
			Assert.NotNull(Find("In" + k));
	}

	[Fact]
	public void ChosenCupIsFilledDecoratedThenScored()
	{
		var (ui, done) = Level8();
		// Activating the choice UI and Done directly starts the test at serving.
		ui.SetActive(true);
		done.SetActive(true);
		Send("Pick1", "Select");
		Engine.Frame(0.02f);
		Assert.Null(Find("UI"));
		// This drags the jug from Done at x 3 onto the chosen cup at C.
		Drag(R, C);
		Send("Cup1", "Done");
		Wait(2.6f);
		Assert.True(Find("D2") != null && Find("Done") == null);
		Send("TM", "ShowRoot");
		Wait(1.1f);
		// One decoration takes the sound branch, the other the smile.
		UnityEngine.Random.InitState(1);
		var sfx = Find("BGScreen").GetComponent<AudioSource>();
		var face = Find("Char").GetComponent<Animator>();
		Drag(L, new Vector3(0, 2));
		Assert.True(sfx.isPlaying && face.GetInteger("state") == 0);
		Wait(2.1f);
		Drag(L, new Vector3(0, -2));
		Assert.True(!sfx.isPlaying && face.GetInteger("state") == 1);
		Assert.NotNull(Find("Tg1").GetComponent<SpriteRenderer>().sprite);
		Wait(2.1f);
		Assert.Null(Find("TM"));
		Send("Close", "Close1");
		Wait(1.3f);
		Assert.Null(Find("Fade"));
		Send("Close", "Close2");
		Wait(2.3f);
		// The camera ends over the score group at x 9, at z -30.
		Assert.Equal(new Vector3(9, 0, -30), Camera.main.transform.position);
		var cup = Find("Deco1").transform;
		Assert.True(cup.parent.name == "Score" && cup.localPosition == new Vector3(1, 2));
		Send("Pop", "ShowPopUp2");
		Send("Pop", "PlayAudioIntro_2");
		Wait(1.6f);
		Assert.NotNull(Find("HS"));
		Wait(2.1f);
		Assert.NotNull(Find("Win"));
	}
}
