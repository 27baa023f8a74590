/*
 * Plays the washing level. Level wires the machine's buttons and two loads of clothes to one
 * Lv4_ControlActive, sets up the hanging-out part with a walking character and three shirts, and
 * returns them in an Lv for the tests. The first test runs both loads, from door to detergent to
 * power to carrying the clothes to their places, and expects popup 3 with every button off. The
 * second starts at popup 3 and hangs each shirt. Most buttons and items begin with their collider
 * off and an ActiveToPlay added.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WashingTest : GameTest
{
	class Lv
	{
		public lv4_PopupManager pm;
		public Lv4_ControlActive ctl;
		public GameObject[] pop, dirty, washed, places, shirts;
		public ActionNuocxa color, white;
		public NapchuaNuocxa lid;
		public ControlPhoido phoido;
		public GameObject line, finish;
	}

	/// <summary>
	/// These points match where Level puts things: both doors at (0, 3), and the tap, lid and power
	/// at their own points; Hand is the hanger's hand, (1, 0) from the hanger at (-6, -3).
	/// </summary>
	static readonly Vector3 Door = new Vector3(0, 3), Tap = new Vector3(-3, 4), Lid = new Vector3(3, 4), Pwr = new Vector3(-6, 4), Hand = new Vector3(-5, -3);

	/// <summary>
	/// Works like Go, but the object is always made active.
	/// </summary>
	static GameObject On(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var g = Go(name, parent, x, y);
		g.SetActive(true);
		return g;
	}

	// A button or item waiting for ActiveToPlay.Active to enable its collider.
	static void Wait(Component c)
	{
		Box(c).enabled = false;
		c.gameObject.AddComponent<ActiveToPlay>();
	}

	/// <summary>
	/// setup runs last, after the drag parts are added and the collider is disabled.
	/// </summary>
	static T Item<T>(string name, GameObject parent, float x, float y, System.Action<T> setup, bool active = true) where T : Component
		=> Make<T>(name, t => { t.gameObject.AddComponent<DrapItem>(); t.gameObject.AddComponent<SpriteRenderer>(); Wait(t); setup(t); }, parent, x, y, active);

	static Lv Level()
	{
		var L = new Lv();
		var sfx = Sfx();
		var eff = Effects();
		var ch = Character();
		var help = Go("Help");
		var ctl = L.ctl = Make<Lv4_ControlActive>("Control");
		var cua = On("Cua");
		var root = On("Root");
		// The dirty clothes are dropped on this drum at the origin, where the first test drags
		// them.
		var drum = Box(On("Drum").transform, 2, 2);
		var mg = Make<Maygiat>("Maygiat", m => { m.CuamauGr = cua; m.RootContainDress = root; });
		// The open door starts inactive at the same spot as the closed one, so one Door point
		// clicks both.
		ctl.DoorOpen = Make<CloseDoor>("DoorOpen", d => { Wait(d); d.myHelp = help; d.maygiatCtrl = mg; d.SoundPlay = sfx; d.effManager = eff; d.effTransform = d.transform; d.control = ctl; }, cua, 0, 3, false).gameObject;
		var open = Make<OpenDoor>("DoorClosed", d => { Wait(d); d.myHelp = help; d.maygiatCtrl = mg; d.SoundPlay = sfx; d.effManager = eff; d.control = ctl; }, cua, 0, 3);
		ctl.DoorClose = open.gameObject;
		L.places = new GameObject[2];
		L.washed = new GameObject[2];
		L.dirty = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// The places are at (5, 2) and (5, -2).
			var place = Box(On("Place" + i, null, 5, 2 - 4 * i).transform);
			L.places[i] = place.gameObject;
			// Washed clothes start inactive under Root, and the test expects each one to show once
			// its dirty load has gone into the drum.
			L.washed[i] = Item<DrapquanaoDone>("Washed" + i, root, 0, 0, d => { d.Target = place; d.SoundPlay = sfx; d.effManager = eff; d.charctrl = ch; d.control = ctl; }, false).gameObject;
			L.dirty[i] = Item<DrapQuanao>("Dirty" + i, null, -5, -2 * i, d => { d.Target = drum; d.maygiatCtr = mg; d.SoundPlay = sfx; d.effManager = eff; d.charctrl = ch; d.control = ctl; }, false).gameObject;
		}
		// The list goes by load, dirty then washed: dirty0, washed0, dirty1, washed1.
		ctl.ListDress = new[] { L.dirty[0], L.washed[0], L.dirty[1], L.washed[1] };
		ctl.Vannuoc = Make<OpenVannuoc>("Tap", v => { Wait(v); v.myHelp = help; v.myani = v.waterani = v.gameObject.AddComponent<Animator>(); v.soundplay = sfx; v.effManager = eff; v.control = ctl; v.audiowater = Clip(); }, null, Tap.x, Tap.y).gameObject;
		// Child 0 is Shut (active) and child 1 is Opened; the test checks child 1 after the lid
		// click and child 0 after pouring.
		L.lid = Make<NapchuaNuocxa>("Lid", n => { Wait(n); n.myHelp = help; n.control = ctl; n.CharCtrl = ch; On("Shut", n.gameObject); Go("Opened", n.gameObject); }, null, Lid.x, Lid.y);
		ctl.Napchuanuocxa_Button = L.lid.gameObject;
		// Both detergents sit inactive at (3, 3); the first load uses Color and the second uses
		// White.
		ActionNuocxa Detergent(string name) => Make<ActionNuocxa>(name, a => { a.myItem = Go("Bottle"); a.SoundPlay = sfx; a.effManager = eff; a.effTransform = a.transform; a.control = ctl; a.napchua = L.lid; }, null, 3, 3, false);
		ctl.NuocxaColor = (L.color = Detergent("Color")).gameObject;
		ctl.NuocxaWhite = (L.white = Detergent("White")).gameObject;
		ctl.Power_Button = Make<Power>("Power", p => { Wait(p); p.myHelp = help; p.myAni = p.waterAni = p.gameObject.AddComponent<Animator>(); p.control = ctl; p.charCtrl = ch; p.soundPlay = sfx; p.effManager = eff; p.effTransform = p.transform; }, null, Pwr.x, Pwr.y).gameObject;

		// Hanging out: ControlPhoido starts disabled, as in the scene.
		L.finish = Go("PopupFinish");
		var fin = Make<FinishScreen>("Finish", f => f.PopupFinish = L.finish);
		L.phoido = Make<ControlPhoido>("Phoido", c => { c.enabled = false; c.finishsc = fin; });
		L.line = On("Line", null, 0, 4);
		BoxCollider2D hand = null;
		var walker = Make<CharMovePhoido>("Hanger", c =>
		{
			c.gameObject.AddComponent<Animator>();
			c.gameObject.AddComponent<CharControl>().audio_smile = new[] { Clip() };
			hand = Box(On("Hand", c.gameObject, 1, 0).transform);
			c.HandBoxContain = hand.transform;
			// Three targets on the line at (-2, 4), (0, 4) and (2, 4); the second test expects the
			// n-th shirt hung at x -2+2n, so the shirt hung second lands at (0, 4).
			c.posTarget = new[] { new Vector3(-2, 0), new Vector3(0, 0), new Vector3(2, 0) };
			c.posTargetEnd = new[] { new Vector3(-2, 4), new Vector3(0, 4), new Vector3(2, 4) };
			c.localDirectBegin = new[] { 1f, -1f, 1f };
			c.timemove = new[] { 1f, 1f, 1f };
			c.control = L.phoido;
			c.soundplay = sfx;
			c.effManager = eff;
			c.dayphoi = L.line.transform;
		}, null, -6, -3);
		// Shirts start at (2, -4), (4, -4) and (6, -4), each aimed at the hanger's hand.
		L.shirts = Enumerable.Range(0, 3).Select(i => Item<DrapDressToChar>("Shirt" + i, null, 2 + 2 * i, -4, d =>
		{
			d.Target = hand;
			d.CharMove = walker;
			d.PositionLocalInChar = new Vector3(0, 0.5f);
			d.GetComponent<DrapItem>().Sprite_Down = NewSprite();
		}).gameObject).ToArray();
		L.phoido.Items = L.shirts;

		var pop = L.pop = Enumerable.Range(0, 3).Select(i => { var g = Go("Popup" + i); g.AddComponent<Animator>(); return g; }).ToArray();
		L.pm = ctl.popupManager = Make<lv4_PopupManager>("Popups", m =>
		{
			m.listPopup = pop;
			m.ListSound = new[] { Clip(), Clip(), Clip() };
			m.PopupBeptruong = pop[0].GetComponent<Animator>();
			m.PopupLina1 = pop[1].GetComponent<Animator>();
			m.PopupLina2 = pop[2].GetComponent<Animator>();
			m.charcontrolEnable = ch;
			// The closed door's ActiveToPlay is the popup manager's first item.
			m.ItemBegin = open.GetComponent<ActiveToPlay>();
			m.phoido = L.phoido;
		});
		return L;
	}

	[Fact]
	public void WashesTwoLoadsAndTakesThemOutThenShowsPopup3()
	{
		var L = Level();
		Engine.Frame(0.02f);
		L.pm.SendMessage("PlayAudioIntro_1");
		// Intro 1 must show popup 1 within 1.6 seconds.
		Engine.Run(1.6f);
		Assert.True(L.pop[1].activeSelf);
		L.pm.SendMessage("PlayAudioIntro_2");
		Engine.Run(1.6f);
		for (int i = 0; i < 2; i++)
		{
			Click(Door);
			Engine.Run(1.1f);
			Drag(L.dirty[i].transform.position, Vector3.zero);
			Engine.Run(2.1f);
			Assert.True(L.dirty[i] == null && L.washed[i].activeSelf);
			Click(Door);
			Engine.Run(1.1f);
			Click(Tap);
			Engine.Run(4.1f);
			Click(Lid);
			Engine.Run(1.1f);
			var pour = i == 0 ? L.color : L.white;
			Assert.True(pour.gameObject.activeSelf);
			// White is active only on the second load.
			Assert.Equal(i == 1, L.white.gameObject.activeSelf);
			Assert.True(L.lid.transform.GetChild(1).gameObject.activeSelf);
			pour.SendMessage("Done");
			Engine.Run(1.1f);
			Assert.True(pour == null && L.lid.transform.GetChild(0).gameObject.activeSelf);
			Click(Pwr);
			Engine.Run(8.1f);
			Click(Door);
			Engine.Run(1.1f);
			// Popup 3 must not show before this load's clothes are placed; after both loads it
			// must.
			Assert.False(L.pop[2].activeSelf);
			Drag(Vector3.zero, L.places[i].transform.position);
			Engine.Run(3.1f);
		}
		for (int i = 0; i < 2; i++)
		{
			Assert.Null(L.washed[i].transform.parent);
			Assert.Equal(L.places[i].transform.position, L.washed[i].transform.position);
			// Washed clothes end unparented at their places with sorting order 1.
			Assert.Equal(1, L.washed[i].GetComponent<Renderer>().sortingOrder);
		}
		Assert.True(L.pop[2].activeSelf);
		var c = L.ctl;
		// At the end no machine button may still have an enabled collider.
		Assert.DoesNotContain(new[] { c.DoorOpen, c.DoorClose, c.Vannuoc, c.Napchuanuocxa_Button, c.Power_Button }, b => b.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void HangsEveryGarmentOnTheLineThenFinishes()
	{
		Random.InitState(3); // an order other than the list's, and both reactions
		var L = Level();
		Engine.Frame(0.02f);
		L.pm.ShowPopUp3();
		L.pm.SendMessage("PlayAudioIntro_3");
		Engine.Run(1.6f);
		// Intro 3 must destroy popup 2 and enable ControlPhoido.
		Assert.True(L.pop[2] == null && L.phoido.enabled);
		Engine.Frame(0.02f);
		for (int n = 0; n < 3; n++)
		{
			// Single throws unless exactly one shirt is enabled, so the shirts must be offered one
			// at a time.
			var shirt = L.shirts.Single(s => s.GetComponent<Collider2D>().enabled);
			Drag(shirt.transform.position, Hand);
			Engine.Run(6f);
			Assert.Equal(L.line.transform, shirt.transform.parent);
			Assert.Equal(new Vector3(-2 + 2 * n, 4), shirt.transform.position);
			// Sorting order follows the order of hanging, 0 to 2.
			Assert.Equal(n, shirt.GetComponent<Renderer>().sortingOrder);
		}
		Assert.True(L.finish.activeSelf);
	}
}
