/*
 * Plays the baking level from the first intro popup to the decorating screen. Cake builds every
 * object of the level and links each one into the item manager and popup manager fields. The test
 * then answers each popup's audio message and drags each tool onto its target in turn. After each
 * step it checks which objects were destroyed (a destroyed object compares equal to null), which
 * stay and which are shown. Engine.Frame and Engine.Run move the game clock forward, so each wait
 * decides what state an assert sees.
 */
using System;
using UnityEngine;
using Xunit;

public class CakeTest : GameTest
{
	static Vector3 V(float x, float y) => new Vector3(x, y, 0);

	// A hidden item of the level at (x, y): script T, a collider, an Animator, a TweenManager that takes it back; a dragged one has DrapItem and its collider off until shown.
	static T Item<T>(string name, float x, float y, Action<T> setup = null, bool drap = true) where T : Component => Make<T>(name, t =>
	{
		if (drap)
			t.gameObject.AddComponent<DrapItem>();
		(t.GetComponent<TweenManager>() ?? t.gameObject.AddComponent<TweenManager>()).TimeMove = 1;
		t.gameObject.AddComponent<Animator>();
		Box(t).enabled = !drap;
		setup?.Invoke(t);
	}, null, x, y, false);

	/// <summary>
	/// Each popup carries an Animator so that the manager's three Animator fields can be filled
	/// from the popups themselves.
	/// </summary>
	static GameObject Popup() { var p = Go("Popup"); p.AddComponent<Animator>(); return p; }

	// The baking level: the two intro popups, then the item manager's items, each led to by the one before.
	static GrItemManager Cake()
	{
		var sfx = Sfx();
		var eff = Effects();
		var ch = Character();
		// The character starts disabled so that the test can see the second intro enable it.
		ch.enabled = false;
		// The item manager starts hidden; the test expects it to be shown once the second intro
		// ends.
		var g = Make<GrItemManager>("GrItem", null, null, 0, 0, false);
		// Popups 0 and 1 are the two intros; popup 2 is the one the test expects once the cake is
		// on the plate.
		var p = new[] { Popup(), Popup(), Popup() };
		g.popupManager = Make<PopupManager>("Popups", m =>
		{
			m.listPopup = p;
			m.ListSound = new[] { Clip(), Clip(), Clip() };
			(m.PopupBeptruong, m.PopupLina1, m.PopupLina2) = (p[0].GetComponent<Animator>(), p[1].GetComponent<Animator>(), p[2].GetComponent<Animator>());
			m.charcontrolEnable = ch;
			m.ItemManagerEnable = g.gameObject;
		});
		// Bag and Bowl are targets, not dragged, so Item leaves their colliders on; the bowl's
		// collider is the target of both the spoon and the bottle.
		g.Goibot = Item<TweenManager>("Bag", -6, 2, null, false).gameObject;
		g.Bat = Item<TweenManager>("Bowl", 0, 2, null, false).gameObject;
		var thia2 = Make<Thia2>("Thia2", t =>
		{
			t.gameObject.AddComponent<Animator>();
			(t.Bot1, t.Bot2) = (Go("Flour", g.Goibot), Go("Flour", g.Bat));
			(t.Char, t.soundPlay, t.effManager, t.effTransform, t.grItem) = (ch, sfx, eff, t.transform, g);
		}, null, -2, 2, false);
		var bowl = g.Bat.GetComponent<Collider2D>();
		g.Thia = thia2.Thia1 = Item<DrapThia1>("Spoon", -3, -3, d => (d._Target, d._Thia2) = (bowl, thia2.gameObject)).gameObject;
		g.Binhnuoc = Item<Binhnuoc>("Bottle", 3, -3, b => (b.Target, b.SoundPlay, b.effManager, b.effTransform, b.Char, b.grItem) = (bowl, sfx, eff, b.transform, ch, g)).gameObject;
		// The board stands at the bowl's spot (0, 2), so the mould's later drag to (0, 2) meets
		// the board once the bowl is gone.
		g.Thot = Item<TweenManager>("Board", 0, 2, null, false).gameObject;
		var before = Go("Dough", g.Thot);
		before.SetActive(true);
		g.Taokhuon = Item<Dungcutaokhuon>("Mould", -3, -3, d =>
		{
			(d.Target, d.SoundPlay, d.effManager, d.effTransform, d.Char, d.grItem) = (g.Thot.GetComponent<Collider2D>(), sfx, eff, d.transform, ch, g);
			(d.Bot_Thot_Before, d.Bot_Thot_After) = (before, Go("Shaped", g.Thot));
		}).gameObject;
		g.Bep = Item<TweenManager>("Oven", 6, 2, null, false).gameObject;
		g.Dia = Item<TweenManager>("Plate", 0, -3, null, false).gameObject;
		// The cake starts at the oven's spot (6, 2), which is where the last drag picks it up.
		g.BanhInBep = Item<DrapBanhInBep>("Cake", 6, 2, d =>
		{
			(d.Target, d.SoundPlay, d.effManager, d.Char, d.grItem, d.BanhInDia) = (g.Dia.GetComponent<Collider2D>(), sfx, eff, ch, g, Go("CakeOnPlate", g.Dia));
		}).gameObject;
		g.BotThot = Item<DrapbotToBep>("BoardToOven", 0, -3, d =>
			(d.Target, d.SoundPlay, d.effManager, d.effTransform, d.Char, d.grItem, d.BanhInBep) = (g.Bep.GetComponent<Collider2D>(), sfx, eff, d.transform, ch, g, g.BanhInBep)).gameObject;
		(g.PosDiaCenter, g.PosDiaDecor, g.GuiDecor) = (V(0, 0), V(-5, 0), Go("GuiDecor"));
		return g;
	}

	[Fact]
	public void BakesTheCakeStepByStepUpToTheDecoratingGui()
	{
		var g = Cake();
		var pm = g.popupManager;
		Engine.Frame(0.02f);
		Assert.True(pm.listPopup[0].activeSelf);
		pm.SendMessage("PlayAudioIntro_1");
		Engine.Run(1.6f);
		Assert.True(pm.listPopup[0] == null && pm.listPopup[1].activeSelf);
		pm.SendMessage("PlayAudioIntro_2");
		Engine.Run(1.6f);
		Assert.True(pm.charcontrolEnable.enabled && g.gameObject.activeSelf && pm.listPopup[1] == null);

		var thia2 = g.Thia.GetComponent<DrapThia1>()._Thia2.GetComponent<Thia2>();
		Transform bag = thia2.Bot1.transform, bowl = thia2.Bot2.transform;
		for (int i = 0; i < 3; i++)
		{
			Assert.True(g.Thia.activeSelf && g.Goibot.activeSelf && g.Bat.activeSelf);
			Drag(V(-3, -3), V(0, 2));
			Assert.True(!g.Thia.activeSelf && thia2.gameObject.activeSelf);
			thia2.SendMessage("Show");
			thia2.SendMessage("Done");
			Engine.Frame(0.02f);
		}
		// These values check what all three scoops leave together, not what a single scoop does.
		Assert.Equal(0.4f, bag.localScale.x, 3);
		Assert.Equal(1.81f, bowl.localScale.y, 3);
		// 1.1 s is enough for the bag, the spoon and Thia2 to be destroyed and for the bottle to
		// be shown.
		Engine.Run(1.1f);
		Assert.True(g.Goibot == null && g.Thia == null && thia2 == null && g.Binhnuoc.activeSelf);

		Drag(V(3, -3), V(0, 2));
		Assert.Equal(2, g.Binhnuoc.GetComponent<Animator>().GetInteger("state"));
		g.Binhnuoc.SendMessage("DoneAction");
		Engine.Run(1.1f);
		Assert.True(g.Binhnuoc == null && g.Bat == null && g.Thot.activeSelf && g.Taokhuon.activeSelf);

		Drag(V(-3, -3), V(0, 2));
		Assert.Equal(1, g.Taokhuon.GetComponent<Animator>().GetInteger("state"));
		g.Taokhuon.SendMessage("DoneAction");
		Engine.Run(2.1f);
		Assert.True(g.Taokhuon == null && g.Thot.transform.childCount == 1 && g.Thot.transform.GetChild(0).gameObject.activeSelf && g.Bep.activeSelf && g.BotThot.activeSelf);

		Drag(V(0, -3), V(6, 2));
		Engine.Run(1.1f);
		Assert.True(g.BotThot == null && g.Thot == null && g.BanhInBep.activeSelf);
		// The drag is followed by 1.1 + 3.7 = 4.8 s with the plate still hidden, and 0.3 s more
		// (5.1 s) shows it, so the plate's delay falls between these two times.
		Engine.Run(3.7f);
		Assert.False(g.Dia.activeSelf);
		Engine.Run(0.3f);
		Assert.True(g.Dia.activeSelf);

		Drag(V(6, 2), V(0, -3));
		Engine.Run(2.1f);
		Assert.True(g.BanhInBep == null && g.Bep == null && g.Dia.transform.GetChild(0).gameObject.activeSelf);
		// The plate first sits at PosDiaCenter (0, 0), and the third intro moves it to PosDiaDecor
		// (-5, 0).
		Assert.Equal(V(0, 0), g.Dia.transform.position);
		Assert.True(pm.listPopup[2].activeSelf);
		pm.SendMessage("PlayAudioIntro_3");
		Engine.Run(2.7f);
		Assert.True(pm.listPopup[2] == null && g.GuiDecor.activeSelf);
		Assert.Equal(V(-5, 0), g.Dia.transform.position);
	}
}
