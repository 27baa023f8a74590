// The soup level: cutting the ingredients, then cooking and serving the soup.
using System;
using UnityEngine;
using Xunit;

public class SoupTest : LevelTest
{
	/// <summary>
	/// Builds level 10 in two groups under Gr1 and Gr2, and gives the control both roots; each test
	/// starts from this same scene and then drives it by messages, clicks and drags.
	/// </summary>
	static void Level10()
	{
		var s = Sfx();
		var e = Effects();
		var ch = Character();
		GameObject gr1 = Go("Gr1"), gr2 = Go("Gr2");
		var ctl = Make<lv10_Control>("Ctl", c => { c.Gr1 = gr1; c.Gr2 = gr2; });
		// Gr1: two ingredients, the knife, the cutting and the plate that takes them.
		var board = Make<lv10_Chuanbinguyenlieu>("Board", b =>
		{
			b.gameObject.AddComponent<TweenManager>();
			// Two ingredients, Ing0 and Ing1, which the first test takes in that order of names.
			b.Nguyenlieu = new[] { Go("Ing0", gr1), Go("Ing1", gr1) };
			foreach (var n in b.Nguyenlieu)
				n.AddComponent<Animator>();
			b.DaoAction = Go("Cutting", gr1);
			b.DaoAction.AddComponent<Animator>();
			(b.effManager, b.soundplay, b.charcontrol, b.Control) = (e, s, ch, ctl);
		}, gr1);
		// The knife is made after the board so that it can hold the board, and the board then
		// takes it as DaoItem; it starts at (-3, 2).
		board.DaoItem = Animated<lv10_pressdao>("Knife", k => { Box(k); k.myHelp = Go("H"); k.ChuanbinguyenlieuCtrl = board; k.gameObject.AddComponent<TweenManager>(); }, gr1, -3, 2).gameObject;
		// The plate is made inactive at (6, 0); the first test expects it present three seconds
		// after each cut and gone again 4.1 seconds later.
		board.DiaDungNguyenlieuDone = Make<lv10_Diadungnguyenlieu>("Plate", p =>
		{
			p.gameObject.AddComponent<TweenManager>().posNew = new Vector3(2, 0);
			p.chuanbinguyenlieuCtrl = board;
		}, gr1, 6, 0, false).gameObject;

		// Gr2: the stove; oil, seven plates, water, salt and pepper (It0 to It10) dropped on the pot.
		var pot = Box(On("Pot", gr2).transform);
		var g = Make<lv10_Group2Control>("G2", null, gr2);
		// Counts the draggable items so they are named in creation order: oil It0, the seven
		// plates It1 to It7, water It8, salt It9 and pepper It10.
		int n = 0;
		GameObject Item<T>(Action<T> f) where T : Component
		{
			// dynamic binds soundplay, effManager, charcontrol and controlGr2 at run time, so
			// every action type passed as T must have members of those names or the assignment
			// throws.
			var a = Make<T>("Act", t => { dynamic d = t; d.soundplay = s; d.effManager = e; d.charcontrol = ch; d.controlGr2 = g; f(t); }, gr2, 0, 0, false);
			return Draggable<lv10_DrapNguyenlieuNauSoup>("It" + n++, i => { Go("c", i.gameObject); i.Target = pot; i.MyAction = a.gameObject; }, gr2).gameObject;
		}
		g.Bep = Go("Bep", gr2).AddComponent<TweenManager>().gameObject;
		g.Dauan = Item<lv10_ActionDoDauan>(a => a.DauanTrenChao = Go("Oil"));
		var p = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			// Making the water here, before p[7], puts it after the seven plates and before the
			// salt, which gives it the name It8.
			if (i == 7)
				g.Binhnuoc = Item<lv10_ActionDonuoc>(a => a.Bep = g.Bep);
			p[i] = Item<lv10_ActionDoNguyenlieuVaoChao>(a => { a.indexNguyenlieu = i; a.NguyenlieuTrenChao = Go("In"); });
		}
		(g.DiaHanh, g.DiaKhoaitay, g.DiaCarot, g.DiaHanhtay, g.DiaOtxanh, g.DiaOt, g.DiaCa, g.Lomuoi, g.LoHattieu) = (p[0], p[1], p[2], p[3], p[4], p[5], p[6], p[7], p[8]);
		(g.EffSmoke, g.FoodDone, g.FoodBefore, g.Popup3, g.charcontrol) = (Go("Smoke"), Go("Soup"), On("Before", gr2), Go("P3"), ch);
		g.BatDungDoanchin = Go("Bowl").AddComponent<TweenManager>().gameObject;
		g.Bangdiem = new[] { Go("S0"), Go("S1"), Go("S2") };
		var ani = Animated<lv10_Chao>("Ani", c => { c.food = Go("Food"); c.ChaoInBep = Go("InBep"); c.charcontrol = ch; c.effManager = e; c.control = g; }, gr2, 0, 0, false);
		g.ChaoActive = Animated<lv10_PressChao>("Chao", c =>
		{
			Box(c).enabled = false;
			c.gameObject.AddComponent<ActiveToPlay>();
			(c.MyFood, c.ChaoAni, c.MyHelp) = (g.FoodDone, ani.gameObject, Go("H"));
		}, gr2, 3).gameObject;
	}

	[Fact]
	public void EachIngredientIsCutAndTakenThenGr2Shows()
	{
		Level10();
		Engine.Frame(0.02f);
		Send("Board", "Show");
		UnityEngine.Random.InitState(1);
		var sfx = Find("BGScreen").GetComponent<AudioSource>();
		var face = Find("Char").GetComponent<Animator>();
		for (int i = 0; i < 2; i++)
		{
			var ing = Find("Ing" + i);
			Assert.NotNull(ing);
			// The click must hide the knife and show the cutting animation at once.
			Click(K);
			Assert.True(Find("Cutting") != null && Find("Knife") == null);
			Wait(3f);
			Assert.True(Find("Knife") != null && Find("Plate") != null);
			// The first cut takes the smile branch, the second the sound.
			Assert.True(i == 0 ? face.GetInteger("state") == 1 && !sfx.isPlaying : face.GetInteger("state") == 0 && sfx.isPlaying);
			Wait(4.1f);
			Assert.True(ing == null && Find("Plate") == null);
		}
		Assert.Null(Find("Knife"));
		// About a second after the last cut, Gr1 must be gone and G2 present.
		Wait(1.1f);
		Assert.True(Find("G2") != null && Find("Gr1") == null);
	}

	[Fact]
	public void SoupIsCookedServedAndScored()
	{
		Level10();
		Engine.Frame(0.02f);
		// Starts straight at Gr2 by message, so no ingredient is cut first.
		Send("Ctl", "ShowGr2");
		Engine.Frame(0.02f);
		Send("G2", "ShowDauan");
		UnityEngine.Random.InitState(1);
		// Eleven items, It0 to It10, are each dragged onto the pot, followed by DoneAction to Act;
		// 6.1 seconds pass before the next item must exist.
		for (int i = 0; i < 11; i++)
		{
			Assert.NotNull(Find("It" + i));
			Drag(L, C);
			Send("Act", "DoneAction");
			Wait(6.1f);
		}
		Wait(1f);
		Assert.True(Find("Soup") != null && Find("Before") == null && Find("Bowl") != null);
		// The pan's collider starts disabled, so this message comes before the click that must
		// remove the soup.
		Send("G2", "ActiveChaoToPress");
		Click(R);
		Assert.Null(Find("Soup"));
		Send("Ani", "ShowFood");
		Send("Ani", "Done");
		Wait(1.6f);
		Assert.True(Find("S0") != null && Find("S1") != null && Find("S2") != null && Find("P3") == null);
		Assert.True(Find("Char").GetComponent<AudioSource>().isPlaying);
		// The score panels must show 1.6 seconds after Done, and popup P3 2.5 seconds after that.
		Wait(2.5f);
		Assert.NotNull(Find("P3"));
	}
}
