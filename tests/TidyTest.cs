/*
 * Plays two tidy-up tasks and a scrubbing tool. Build places clothes and rubbish as disabled drag
 * items whose target is a hand box on the character, with both controls on one Control object.
 * Carry then drags whichever single item is enabled onto that hand, checks where it ends up and
 * that the character comes back, and returns the order taken. Scrub builds a 40 by 10 dirt sprite
 * and a ClearMatla sponge for the two scrub tests. Each carrying test seeds Random first, so the
 * item order and the moods seen are fixed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TidyTest : GameTest
{
	/// <summary>
	/// The character's start and the drop point; Carry requires the character to be back here three
	/// seconds after each placement.
	/// </summary>
	static readonly Vector3 Hand = new Vector3(1.86f, 0, 0);

	class Room { public GameObject[] clothes, rubbish; public CharControl ch; public GameObject bin, gui; }

	/// <summary>
	/// The collider starts off, so no item can be dragged until the game enables one.
	/// </summary>
	static void Item(Component c)
	{
		c.gameObject.AddComponent<SpriteRenderer>();
		c.gameObject.AddComponent<DrapItem>();
		Box(c).enabled = false;
	}

	/// <summary>
	/// Garment i gets layer i+1, a wall spot (i-2, 3, 0) and a z rotation of 10i+10, so garment 2
	/// goes to (0, 3, 0) turned 30 degrees; every item starts at x -4, y i-2.
	/// </summary>
	static Room Build(int clothes, int rubbish)
	{
		var s = new Room { ch = Character(), bin = Make<Animator>("Bin", null, null, 2, -0.5f).gameObject, gui = Go("GUILaudon") };
		SoundEffect sfx = Sfx();
		var fx = Effects();
		s.ch.transform.localPosition = Hand;
		var box = Make<BoxCollider2D>("Hand", null, s.ch.gameObject);
		s.clothes = Enumerable.Range(0, clothes).Select(i => Make<DrapItemXepdo>("Cloth" + i, d =>
		{
			Item(d);
			(d.Target, d.Char, d.SoundPlay, d.effManager, d.layer) = (box, s.ch, sfx, fx, i + 1);
			(d.PositonInWall, d.RotateInWall, d.localScaleInTarget) = (new Vector3(i - 2, 3, 0), new Vector3(0, 0, 10 * i + 10), new Vector3(1, 1, 1));
		}, null, -4, i - 2).gameObject).ToArray();
		s.rubbish = Enumerable.Range(0, rubbish).Select(i => Make<DrapItemRac>("Rubbish" + i, d =>
		{
			Item(d);
			(d.HandTarget, d.Char, d.SoundPlay, d.effManager, d.RecyclebinTarget) = (box, s.ch, sfx, fx, s.bin.transform);
			// Rubbish stacks in the bin 0.1 apart, so the second piece sits at y 0.1.
			d.PositonInRecyclebin = new Vector3(0, 0.1f * i, 0);
		}, null, -4, i - 2).gameObject).ToArray();
		var control = Make<ControlXepdo>("Control", c =>
		{
			c.Items = s.clothes;
			var r = c.gameObject.AddComponent<ControlDonrac>();
			(r.Items, r.Thungrac, r.GUILaudon, r.audioItemShow) = (s.rubbish, s.bin, s.gui, Clip(3));
		});
		var cx = s.ch.gameObject.AddComponent<Char_Xepdo>();
		(cx.myhand, cx.controlxepdo) = (box.transform, control);
		var cd = s.ch.gameObject.AddComponent<Char_Donrac>();
		(cd.myhand, cd.ControlDonrac) = (box.transform, control.GetComponent<ControlDonrac>());
		// One frame lets the new components start before a test acts.
		Engine.Frame(0.02f);
		return s;
	}

	// Drops each item in the hand when it alone waits, checks it at its place after t and the character back; both moods show.
	static List<int> Carry(Room s, GameObject[] items, float t, System.Action<GameObject> placed)
	{
		var order = new List<int>();
		var moods = new HashSet<int>();
		foreach (var _ in items)
		{
			// Single throws unless exactly one collider is enabled, so this also checks that the
			// game offers one item at a time.
			var item = items.Single(i => i.GetComponent<Collider2D>().enabled);
			order.Add(System.Array.IndexOf(items, item));
			Drag(item.transform.position, Hand);
			Engine.Run(t);
			placed(item);
			moods.Add(s.ch.GetComponent<Animator>().GetInteger("state"));
			Engine.Run(3f);
			Assert.Equal(Hand, s.ch.transform.localPosition);
		}
		// Each item adds one state, so a single item can never show both moods and would fail
		// here.
		Assert.Equal(new[] { 1, 3 }, moods.OrderBy(m => m));
		return order;
	}

	[Fact]
	public void TidiesEachGarmentOntoTheShelfOneAtATimeInRandomOrderThenTheBinComes()
	{
		// With seed 3 the garments are not taken in list order.
		Random.InitState(3);
		var s = Build(3, 1);
		Assert.NotEqual(new[] { 0, 1, 2 }, Carry(s, s.clothes, 2.7f, item =>
		{
			var d = item.GetComponent<DrapItemXepdo>();
			var r = item.GetComponent<SpriteRenderer>();
			Assert.Equal((d.PositonInWall, d.RotateInWall), (item.transform.position, item.transform.rotation.eulerAngles));
			Assert.Equal(("BG", d.layer), (r.sortingLayerName, r.sortingOrder));
		}));
		// After the last garment, the bin comes to (-0.154, -0.807) in state 1 and the first
		// rubbish becomes draggable.
		Engine.Run(2.1f);
		Assert.Equal(new Vector3(-0.154f, -0.807f, 0), s.bin.transform.localPosition);
		Assert.Equal(1, s.bin.GetComponent<Animator>().GetInteger("state"));
		Assert.True(s.rubbish[0].GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void CarriesEachRubbishIntoTheBinThenItGoesBackAndTheMopShows()
	{
		Random.InitState(1);
		var s = Build(0, 2);
		// Waits for the bin to arrive before any rubbish is carried.
		Engine.Run(2.1f);
		Carry(s, s.rubbish, 3.7f, item =>
		{
			Assert.Equal(s.bin.transform, item.transform.parent);
			Assert.Equal(item.GetComponent<DrapItemRac>().PositonInRecyclebin, item.transform.localPosition);
		});
		Assert.Equal(2, s.bin.GetComponent<Animator>().GetInteger("state"));
		Engine.Run(2.6f);
		// The bin goes back to (2, -0.5), where Build put it.
		Assert.Equal(new Vector3(2, -0.5f, 0), s.bin.transform.localPosition);
		Assert.True(s.gui.activeSelf);
		Assert.True(GameObject.Find("Control").GetComponent<AudioSource>().isPlaying);
	}

	// 40x10 pixels: columns 0-9 and 3 of column 39 coloured, the rest other (black dirt, or clear in a drawing's mask).
	static Texture2D Tex(Color other)
	{
		// Pixel p is column p % 40, and p < 120 keeps rows 0 to 2, so column 39 adds 3 pixels; for
		// example p 79 (column 39, row 1) is coloured, giving 100 + 3 = 103.
		var tex = new Texture2D(40, 10);
		tex.SetPixels(Enumerable.Range(0, 400).Select(p => p % 40 < 10 || p % 40 == 39 && p < 120 ? new Color(1, 1, 1, 1) : other).ToArray());
		return tex;
	}

	/// <summary>
	/// r is the brush radius and the paint rect is 2r; finishGr chooses between the first test's
	/// ending (dirt group destroyed, Gr2 shown) and the second's (group kept, Next enabled); the
	/// sponge starts at (-3, 0).
	/// </summary>
	static ClearMatla Scrub(int r, bool finishGr, bool draw = false)
	{
		Sfx();
		var gr = Make<Paint>("Dirt", p =>
		{
			p.gameObject.AddComponent<SpriteRenderer>().sprite = Sprite.Create(Tex(new Color(0, 0, 0, 1)), new Rect(0, 0, 40, 10), new Vector2(0.5f, 0.5f));
			(p.ClearAwake, p.cPaint) = (draw, new Color(1, 1, 1, 1));
		});
		var next = Make<ActiveToPlay>("Next", a => Box(a).enabled = false, null, 3, 3);
		var bubbles = new GameObject("Bubbles");
		var tool = Make<ClearMatla>("Sponge", c =>
		{
			c.gameObject.AddComponent<DrapItem>();
			Box(c);
			(c.MyPaint, c.PositionBegin, c.RectPaint, c.R, c.TargetTexture) = (gr, c.transform, 2 * r, r, Tex(new Color(0, 0, 0, 0)));
			c.myType = draw ? ClearMatla.PaintType.Draw : ClearMatla.PaintType.Clear;
			(c.Next, c.ParticlesFinish, c.FinishGr, c.CurrentGR, c.NextGr, c.audioeff, c.IsLoopSound) = (next, bubbles, finishGr, gr.gameObject, Go("Gr2"), Clip(), true);
		}, null, -3, 0);
		Engine.Frame(0.02f);
		return tool;
	}

	[Fact]
	public void ScrubbingClearsUnderTheToolThenItGoesBackAndTheNextGroupComes()
	{
		// With radius 25, one move from the press point to the origin is enough to end the scrub:
		// the looped sound stops and bubbles appear where the sponge is.
		var tool = Scrub(25, true);
		Engine.Press(new Vector3(-3, 0, 0));
		Engine.Frame(0.02f);
		Assert.True(tool.GetComponent<AudioSource>().isPlaying);
		Engine.MoveTo(Vector3.zero);
		Engine.Run(0.04f);
		Assert.False(tool.GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("BGScreen").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Vector3.zero, GameObject.Find("Bubbles(Clone)").transform.position);
		Engine.Release();
		// After release the sponge returns to (-3, 0), and with finishGr set the dirt group is
		// gone.
		Engine.Run(1.2f);
		Assert.Equal(new Vector3(-3, 0, 0), tool.transform.position);
		Assert.True(tool.CurrentGR == null);
		Assert.True(tool.NextGr.activeSelf);
	}

	// Clearing the big patch leaves 3 of the 103 coloured pixels (2.9%); painting it paints 100 of them (97%).
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ScrubOrPaintEndsAt2Or99PercentOfTheColouredPixelsFoundAtAwake(bool draw)
	{
		var tool = Scrub(10, false, draw);
		// Stopping at x -0.15 must not finish yet, so the collider stays enabled.
		Drag(new Vector3(-3, 0, 0), new Vector3(-0.15f, 0, 0), false);
		Engine.Frame(0.02f);
		Assert.True(tool.GetComponent<Collider2D>().enabled);
		Engine.MoveTo(new Vector3(0.15f, -0.04f, 0));
		Engine.Run(0.04f);
		// Moving on to x 0.15 completes it, and the collider turns off.
		Assert.False(tool.GetComponent<Collider2D>().enabled);
		Engine.Release();
		Engine.Run(1.2f);
		Assert.True(tool.Next.GetComponent<Collider2D>().enabled);
		Assert.True(tool.CurrentGR != null);
	}
}
