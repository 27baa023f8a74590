/*
 * Builds the dish-washing level and plays it from start to finish under a fixed random seed. Level
 * creates every prop and links them through Lv5_Control, Lv5_CharMove and each button's NextItem.
 * The test plays them in this order: cold tap, both dishes into the basin, sponge, cold tap again,
 * hot tap, cloth, then each dish carried to the rack. Fades makes the bubble and water layers as
 * transparent sprites whose alpha the test reads. Wait makes items whose box starts disabled, and
 * Rub drags an item onto the basin and holds it there for a set time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DishesTest : GameTest
{
	/// <summary>
	/// Cold and Hot are where the taps sit and where Click presses them. Hand matches the hand box:
	/// the character stands at (-6, 2) and its Hand child is offset by (1, 0), giving (-5, 2).
	/// </summary>
	static readonly Vector3 Cold = new Vector3(-2, 3), Hot = new Vector3(2, 3), Hand = new Vector3(-5, 2);

	/// <summary>
	/// Unlike Go, the object comes back already active.
	/// </summary>
	static GameObject On(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var g = Go(name, parent, x, y);
		g.SetActive(true);
		return g;
	}

	// Bubbles or water: sprites at the given alpha.
	static BubbleChecker Fades(string name, float alpha) => Make<BubbleChecker>(name, b =>
	{
		// Two children each, so the test can read the alpha of child 0 or 1 and later see
		// childCount fall to 0 once the layer is cleared.
		for (int i = 0; i < 2; i++)
			On(name + i, b.gameObject).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
	});

	// A button or item waiting for ActiveToPlay.Active to enable its collider.
	static T Wait<T>(string name, System.Action<T> setup, float x, float y, bool active = true, bool drag = true) where T : Component => Make<T>(name, t =>
	{
		// With drag false the item is a tap button (Animator plus ActiveToPlay) rather than a
		// draggable; either way its box is created disabled.
		if (drag)
			t.gameObject.AddComponent<DrapItem>();
		else
			t.gameObject.AddComponent<Animator>();
		if (!drag)
			t.gameObject.AddComponent<ActiveToPlay>();
		Box(t).enabled = false;
		setup(t);
	}, null, x, y, active);

	static (lv5_PopupManager pm, GameObject[] dishes, GameObject[] icons, GameObject rack, GameObject finish, BubbleChecker bubbles, BubbleChecker water, GameObject cloth) Level()
	{
		var sfx = Sfx();
		var eff = Effects();
		var ch = Character();
		var help = Go("Help");
		var ctl = Make<Lv5_Control>("Control");
		// The basin is a 3 by 2 box at the origin, the point every drag and rub below ends at.
		var basin = Box(On("Basin").transform, 3, 2);
		var bubbles = Fades("Bubbles", 0);
		var water = Fades("Water", 0);
		var hand = Box(On("Hand", ch.gameObject, 1, 0).transform);
		// The rack starts inactive at (6, 3); it is expected to show only after the cloth has
		// cleaned the water.
		var rack = ctl.Giadungdo = Go("Rack", null, 6, 3);
		var walker = ch.gameObject.AddComponent<Lv5_CharMove>();
		walker.posTarget = new Vector3(4, 3);
		walker.timemove = 1;
		walker.HandBoxContain = hand.transform;
		walker.giadungdo = rack.transform;
		walker.control = ctl;
		walker.soundplay = sfx;
		walker.effManager = eff;
		ch.transform.position = new Vector3(-6, 2);
		var hot = Wait<OpenNuocnong>("Hot", t => { t.myHelp = help; t.effwater = Go("HotWater"); t.audiowater = Clip(); t.soundplay = sfx; t.effManager = eff; t.effTransform = t.transform; t.control = ctl; t.charCtrl = ch; t.effSmoke = Go("Smoke"); t.watereffs = new[] { water }; }, Hot.x, Hot.y, drag: false);
		var cold = Wait<OpenNuoclanh>("Cold", t => { t.myHelp = help; t.effwater = Go("ColdWater"); t.aniwater = basin.gameObject.AddComponent<Animator>(); t.audiowater = Clip(); t.soundplay = sfx; t.effManager = t.effManager2 = eff; t.control = ctl; t.BubbleCheckers = new[] { bubbles }; t.effBubble = On("BubbleEff"); t.charCtrl = ch; t.NextItem = hot.GetComponent<ActiveToPlay>(); }, Cold.x, Cold.y, drag: false);
		// Two dishes at (-6, -3) and (-4, -3). PosConfix gives each its own basin slot, (-0.5, 0)
		// for dish 0 and (0.5, 0) for dish 1; the test checks the second one.
		ctl.Items = Enumerable.Range(0, 2).Select(i => Wait<DrapToBonrua>("Dish" + i, t =>
		{
			t.Target = basin; t.PosConfix = new Vector3(i - 0.5f, 0); t.soundplay = sfx; t.effManager = eff; t.charCtrl = ch; t.control = ctl;
			var h = t.gameObject.AddComponent<DrapToHand>();
			// DrapToHand starts disabled while DrapToBonrua handles the first drag to the basin;
			// the later drag to Hand is expected to end with the dish parented under the rack.
			h.enabled = false; h.Target = hand; h.PosLocalInHand = new Vector3(0, 0.5f); h.LocalScaleInHand = new Vector3(1, 1, 1); h.charcontrol = ch;
		}, -6 + 2 * i, -3, false).gameObject).ToArray();
		ctl.Nuocruabat = Make<ActionNuocruabat>("Liquid", a => { a.myItem = Go("Bottle"); a.soundplay = sfx; a.effManager = eff; a.control = ctl; }, null, 4, 2, false).gameObject;
		ctl.Miengruabat = Wait<ShowBubble>("Sponge", t => { t.Target = basin; t.BubbleCheckers = new[] { bubbles }; t.soundplay = sfx; t.effManager = eff; t.charCtrl = ch; t.Bubbleeff = Go("Foam"); t.NextItem = cold.GetComponent<ActiveToPlay>(); }, 6, -3, false).gameObject;
		// The cloth gets its own one-second tween and wipes the water layer, not the bubbles.
		ctl.Khanlau = Wait<lv5_Cleanwater>("Cloth", t => { t.gameObject.AddComponent<TweenManager>().TimeMove = 1; t.BubbleCheckers = new[] { water }; t.Target = basin; t.soundplay = sfx; t.effManager = eff; t.charCtrl = ch; t.audioclean = Clip(); t.control = ctl; }, 6, -1, false).gameObject;
		var finish = Go("PopupFinish");
		ctl.finishsc = Make<FinishScreen>("Finish", f => f.PopupFinish = finish);
		var icons = new[] { Go("Icon0"), Go("Icon1"), Go("Icon2") };
		Make<lv5_guiicon>("Gui", g => { g.icons = icons; g.audioeff = Clip(); });
		var pop = new[] { Go("Popup0"), Go("Popup1") };
		var pm = Make<lv5_PopupManager>("Popups", m =>
		{
			m.listPopup = pop; m.ListSound = new[] { Clip(), Clip() };
			m.PopupBeptruong = pop[0].AddComponent<Animator>(); m.PopupLina1 = pop[1].AddComponent<Animator>();
			m.charcontrolEnable = ch; m.ItemBegin = cold.GetComponent<ActiveToPlay>();
		});
		return (pm, ctl.Items, icons, rack, finish, bubbles, water, ctl.Khanlau);
	}

	// Rubs from a point to the basin and holds there.
	static void Rub(Vector3 from, float seconds)
	{
		Drag(from, Vector3.zero, false);
		Engine.Run(seconds);
		Engine.Release();
		Engine.Frame(0.02f);
	}

	[Fact]
	public void WashesEveryDishAndPutsItOnTheRackThenFinishes()
	{
		Random.InitState(4); // both reactions in the basin and at the rack
		var L = Level();
		Engine.Frame(0.02f);
		// Only the first icon shows at first; the second appears between 0.58 s and 0.64 s (0.02 +
		// 0.56, then + 0.06).
		Assert.Equal(new[] { true, false, false }, L.icons.Select(i => i.activeSelf));
		Engine.Run(0.56f);
		Assert.False(L.icons[1].activeSelf);
		Engine.Run(0.06f);
		Assert.Equal(new[] { true, true, false }, L.icons.Select(i => i.activeSelf));
		L.pm.SendMessage("PlayAudioIntro_1");
		Engine.Run(1.6f);
		L.pm.SendMessage("PlayAudioIntro_2");
		Engine.Run(1.6f);
		Click(Cold);
		// The cold tap needs about 5 s before the dishes can be dragged into the basin.
		Engine.Run(5.1f);
		foreach (var dish in L.dishes)
		{
			Drag(dish.transform.position, Vector3.zero);
			Engine.Run(1.1f);
		}
		Assert.Equal(new Vector3(0.5f, 0), L.dishes[1].transform.position);
		Engine.Run(4.1f);
		// The sponge sits at (6, -3); 1.5 s on the basin brings the bubbles to full alpha.
		Rub(new Vector3(6, -3), 1.5f);
		Assert.True(L.bubbles.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a >= 1);
		Engine.Run(2);
		// The second cold run rinses: within 7.5 s both bubble sprites are destroyed.
		Click(Cold);
		Engine.Run(7.5f);
		Assert.Equal(0, L.bubbles.transform.childCount);
		// The hot tap brings the water sprites to full alpha within 5.5 s, ready for the cloth at
		// (6, -1).
		Click(Hot);
		Engine.Run(5.5f);
		Assert.True(L.water.transform.GetChild(1).GetComponent<SpriteRenderer>().color.a >= 1);
		Rub(new Vector3(6, -1), 2);
		Engine.Run(1.1f);
		Assert.True(L.cloth == null && L.water.transform.childCount == 0 && L.rack.activeSelf);
		foreach (var dish in L.dishes)
		{
			// Each dish is dropped at the hand and given 6 s to be carried and placed; it must end
			// under the rack with y = 0 and x within 0.3 of the rack's centre.
			Drag(dish.transform.position, Hand);
			Engine.Run(6);
			Assert.Equal(L.rack.transform, dish.transform.parent);
			Assert.True(Mathf.Abs(dish.transform.localPosition.x) <= 0.3f && dish.transform.localPosition.y == 0);
		}
		Assert.True(L.finish.activeSelf);
	}
}
