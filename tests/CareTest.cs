// Face and body care: each tool's job played from its start to its result.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CareTest : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own bar, zoom view,
	/// character, sounds and effects.
	/// </summary>
	readonly TweenManager gui;
	readonly Animator zoom;
	readonly CharControl ch;
	readonly SoundEffect sfx;
	readonly EffDoneAction fx;

	// The opening's ads object; a level's tool bar (shown at y -4, hidden at -8), zooming view, character, sounds and effects
	// (their prefab active, as a prefab asset is, so that its copies show).
	public CareTest()
	{
		// The bar is made at its hidden y of -8 and then moved to posNew (0, -4), so tests start
		// with it shown. A tool at local x on the bar is then at world (x, -4), which is Bar(x).
		gui = Make<TweenManager>("Gui", t => { t.posNew = new Vector3(0, -4, 0); t.TimeMove = .5f; }, null, 0, -8);
		gui.transform.localPosition = gui.posNew;
		zoom = Go("Zoom").AddComponent<Animator>();
		ch = Character();
		sfx = Sfx();
		// Each copy of the effect prefab is named Eff(Clone), which is the name the tests look for
		// with Live.
		fx = Make<EffDoneAction>("Effects", e => e.effs = new[] { new GameObject("Eff") });
	}

	// The face, and where a tool's grip goes to bring its tip there.
	static readonly Vector3 Face = new Vector3(0, 2, 0), Grip = new Vector3(0, 1.2f, 0);
	static Vector3 Bar(float x) => new Vector3(x, -4, 0);
	static int State(Component c) => c.GetComponent<Animator>().GetInteger("state");
	/// <summary>
	/// GameObject.Find only returns active objects, and a destroyed one compares equal to null, so
	/// a mark that is hidden or destroyed counts as not live.
	/// </summary>
	static bool Live(string name) => GameObject.Find(name) != null;
	static float Alpha(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color.a;
	static bool On(Component c) => c.GetComponent<Collider2D>().enabled;

	// Marks named name on the face, each with a tag.
	static SpriteRenderer[] Marks(string name, params string[] tags) =>
		tags.Select((tag, i) => Make<SpriteRenderer>(name, s => { Box(s, .4f, .4f); s.tag = tag; }, null, i * .4f - .2f, 2)).ToArray();

	// A draggable tool with an Animator at x on the bar (or parent), waiting (collider off) unless on; T is the script on it.
	T Tool<T>(float x, Action<T> setup, bool on = false, GameObject parent = null, bool active = true) where T : Component => Make<T>(typeof(T).Name, t =>
	{
		t.gameObject.AddComponent<DrapItem>();
		t.gameObject.AddComponent<Animator>();
		Box(t).enabled = on;
		setup?.Invoke(t);
	}, parent ?? gui.gameObject, x, 0, active);

	// The item that a job's end activates.
	static ActiveToPlay Next() => Make<ActiveToPlay>("Next", a => Box(a).enabled = false);

	// A tip collider above a tool's grip carrying script T.
	static T Tip<T>(Component tool, Action<T> setup) where T : Component =>
		Make<T>("Tip", t => { Box(t, .5f, .5f); setup(t); }, tool.gameObject, 0, .8f);

	// Presses the tool at from, brings it to to and holds it there.
	static void Hold(Vector3 from, Vector3 to, float seconds = 2)
	{
		Drag(from, to, false);
		Engine.Run(seconds);
	}

	static void Up()
	{
		// The release is followed by one 0.02 s frame so that it takes effect before the next
		// assert.
		Engine.Release();
		Engine.Frame(.02f);
	}

	// Face, apron and oil: CleanFace, then CleanVetbanTapde, CleanVetban, then CleanDauan whose end shows the next tool bar.
	(CleanFace, Component, Component, CheckShowGui, GameObject) FaceLevel()
	{
		var gui2 = Go("Gui2");
		// Tools are made from last to first, because each one's NextItem is the ActiveToPlay of
		// the tool made just before it.
		var dauan = Tool<CheckShowGui>(3, c =>
		{
			c.mygui = gui.gameObject; c.Zoom = zoom; c.Parent = c.gameObject;
			c.cleanControl = Tip<CleanDauan>(c, d =>
			{
				d.nameClean = "Oil"; d.soundPlay = sfx; d.effManager = fx; d.effTransform = d.transform; d.Char = ch;
				d.effDoneStep = Go("Step"); d.Parent = c.gameObject; d.Zoom = zoom; d.gui1 = gui.gameObject; d.gui2 = gui2;
			});
		});
		var vetban = Tool<CleanVetban>(1, v =>
		{
			v.nameClean = "Spot"; v.Char = ch; v.effDoneStep = Go("Step"); v.NextItem = dauan.GetComponent<ActiveToPlay>();
			v.mygui = gui.gameObject; v.effClean = Go("Foam");
		});
		var tapde = Tool<CleanVetbanTapde>(-1, v =>
		{
			v.nameClean = "Stain"; v.soundPlay = sfx; v.effManager = fx; v.effTransform = v.transform; v.Char = ch;
			v.NextItem = vetban.GetComponent<ActiveToPlay>(); v.mygui = gui.gameObject; v.Zoom = zoom; v.effDoneStep = Go("Step");
		});
		var face = Tool<CleanFace>(-3, f =>
		{
			f.nameClean = "Dirt"; f.soundPlay = sfx; f.effManager = fx; f.effTransform = f.transform; f.Char = ch;
			f.NextItem = tapde.GetComponent<ActiveToPlay>(); f.mygui = gui.gameObject; f.Zoom = zoom;
		}, true);
		foreach (var name in new[] { "Dirt", "Stain", "Spot", "Oil" })
			Marks(name, "", "");
		return (face, tapde, vetban, dauan, gui2);
	}

	[Fact]
	public void FaceApronAndOilAreCleanedToolByToolThenTheNextBarComes()
	{
		var (face, tapde, vetban, dauan, gui2) = FaceLevel();
		// Pressing and running one frame lifts the tool off the bar (its parent becomes null) and
		// moves the zoom to state 1.
		Engine.Press(Bar(-3));
		Engine.Frame(.02f);
		Assert.True(face.transform.parent == null && State(zoom) == 1);
		Engine.MoveTo(Face);
		// One second of rubbing leaves the dirt partly faded, and by 1.8 s it is gone.
		Engine.Run(1);
		Assert.InRange(Alpha("Dirt"), .3f, .7f);
		Engine.Run(.8f);
		Assert.False(Live("Dirt"));
		// After the job the cloth is back on the bar at its own slot, x -3.
		Assert.Equal((gui.transform, new Vector3(-3, 0, 0)), (face.transform.parent, face.transform.localPosition));
		Assert.True(State(ch) == 1 && Live("Eff(Clone)") && Live("Stain"));
		Up();
		Engine.Run(2);
		// Two seconds after release the zoom reaches state 2, but the next tool is still off until
		// the bar has tweened back one second later.
		Assert.True(State(zoom) == 2 && !On(tapde));
		Engine.Run(1);
		Assert.Equal(gui.posNew, gui.transform.localPosition);
		Assert.True(On(tapde));

		Hold(Bar(-1), Face);
		Up();
		Engine.Run(3);
		Assert.True(!Live("Stain") && State(zoom) == 4 && On(vetban));

		Hold(Bar(1), Face);
		Up();
		Engine.Run(2);
		Assert.True(!Live("Spot") && On(dauan));

		// The oil tool works through its tip, so it is held at Grip rather than at Face.
		Hold(Bar(3), Grip);
		Assert.True(State(zoom) == 3 && State(dauan) == 3 && !Live("Oil") && dauan.transform.parent == gui.transform);
		Up();
		Engine.Run(2);
		// The next bar appears one second after the zoom reaches state 4, and the old bar is
		// destroyed then.
		Assert.True(State(zoom) == 4 && !gui2.activeSelf);
		Engine.Run(1);
		Assert.True(gui2.activeSelf && gui == null);
	}

	[Fact]
	public void ReleasedEarlyTheToolGoesBackAndTheBarReturnsWithTheMarksLeft()
	{
		var (face, tapde, _, _, _) = FaceLevel();
		// Releasing after only 0.5 s ends the rub early.
		Hold(Bar(-3), Face, .5f);
		Up();
		Assert.True(face.transform.parent == gui.transform && State(zoom) == 2);
		Engine.Run(1.1f);
		Assert.Equal((new Vector3(-3, 0, 0), gui.posNew), (face.transform.localPosition, gui.transform.localPosition));
		// The dirt keeps an alpha between 0.5 and 0.9, partly rubbed, and the next tool stays off.
		Assert.InRange(Alpha("Dirt"), .5f, .9f);
		Assert.True(On(face) && !On(tapde));
	}

	[Fact]
	public void TwoSpoonsOfCreamGoIntoTheCupThenTheBarAndTheNextItemCome()
	{
		var next = Next();
		var cup = Make<TweenManager>("Cup", t => { t.gameObject.AddComponent<Animator>(); Box(t); t.TimeMove = .5f; }, null, 3, 0);
		var cream = Marks("Cream", "", "").Select(m => m.GetComponent<Collider2D>()).ToArray();
		// The hand starts hidden at (-6, -2) and tweens to (-2, -2) in 0.5 s. The filled spoons
		// are its children at local x 0 and 1, which puts them at (-2, -2) and (-1, -2), where the
		// test's drags begin.
		var hand = Make<TweenManager>("Hand", t => { t.posNew = new Vector3(-2, -2, 0); t.TimeMove = .5f; }, null, -6, -2, false);
		Func<int, GameObject, CleanKemInThia> full = (i, thiaNext) => Tool<CleanKemInThia>(0, k =>
		{
			k.Target = cup.GetComponent<Collider2D>(); k.KemChil = Go("Kem", k.gameObject); k.Parent = k.gameObject;
			k.ThiaNext = thiaNext; k.charControl = ch; k.indexTargetAction = i;
		}, parent: hand.gameObject, active: false);
		var full2 = full(1, null);
		var spoon2 = Tool<CleanKem2>(1, k => { k.Target = cream[1]; k.MyItemClone = full2.gameObject; k.Parent = k.gameObject; }, parent: hand.gameObject, active: false);
		// The first full spoon is made after spoon2, since its ThiaNext is spoon2, and the indexes
		// 0 and 1 set which cup state each drop gives.
		var full1 = full(0, spoon2.gameObject);
		var spoon1 = Tool<CleanKem_CheckShowGui>(-3, c =>
		{
			c.mygui = gui.gameObject; c.Zoom = zoom; c.Parent = c.gameObject; c.NextItem = next;
			var k = c.cleanControl = c.gameObject.AddComponent<CleanKem>();
			k.Target = cream[0]; k.MyItemClone = full1.gameObject; k.Hand = hand.gameObject; k.Parent = c.gameObject; k.mygui = gui.gameObject;
		}, true);
		// This is set here because spoon1 is made after full2.
		full2.cleanCtrl = spoon1;

		// The drag ends on the first cream mark at (-0.2, 2).
		Drag(Bar(-3), new Vector3(-.2f, 2, 0));
		Assert.True(State(zoom) == 3 && State(spoon1) == 1 && cream[0] == null && spoon1.transform.parent == gui.transform);
		Assert.True(hand.gameObject.activeSelf && On(full1));
		// Half a second lets the hand finish its tween to (-2, -2) before the full spoon is
		// dragged from there.
		Engine.Run(.5f);
		Drag(new Vector3(-2, -2, 0), cup.transform.position);
		Assert.True(State(cup) == 1 && full1.KemChil == null);
		Engine.Run(1);
		Assert.True(State(ch) == 1 && full1 == null && On(spoon2));

		Drag(new Vector3(-1, -2, 0), new Vector3(.2f, 2, 0));
		Assert.True(cream[1] == null && spoon2 == null);
		Drag(new Vector3(-2, -2, 0), cup.transform.position);
		Assert.Equal(2, State(cup));
		Engine.Run(1);
		Assert.True(State(zoom) == 4 && full2 == null);
		// About 0.6 s after the zoom change the cup is destroyed and the bar is back, and 0.5 s
		// later the next item is on.
		Engine.Run(.6f);
		Assert.True(cup == null && gui.transform.localPosition == gui.posNew && !On(next));
		Engine.Run(.5f);
		Assert.True(On(next));
	}

	[Fact]
	public void SpotsAreSoftenedThenRemovedThenSqueezedAway()
	{
		var next = Next();
		var nan = Tool<Nanmun>(2, n => { n.Parent = n.gameObject; n.eff = Go("Pop"); n.PosEff = n.transform; n.SoundPlay = sfx; n.nextItem = next; });
		var helps = new[] { Go("H1"), Go("H2"), Go("H3") };
		var remove = Tool<LammoMun>(0, l => { l.Parent = l.gameObject; l.SoundPlay = sfx; l.effDone = Go("Pop"); l.NextItem2 = nan.GetComponent<ActiveToPlay>(); });
		var soften = Tool<LammoMun>(-2, l =>
		{
			// Three help objects are expected to show while the softening tool is held and to hide
			// when it is released.
			l.gameObject.AddComponent<ShowHelpMulti>().HelpEnds = helps.ToArray();
			l.Parent = l.gameObject; l.SoundPlay = sfx; l.effDone = Go("Pop"); l.IsStep1 = true; l.Mun_Done = NewSprite(); l.NextItem1 = remove.GetComponent<ActiveToPlay>();
		}, true);
		// The spots are tagged 1, 2 and 3 and sit at x -0.2, 0.2 and 0.6.
		var spots = Marks("Mun", "1", "2", "3");

		Drag(Bar(-2), Face, false);
		Assert.All(helps, h => Assert.True(h.activeSelf));
		Engine.Run(1.3f);
		Up();
		// After 1.3 s each spot is renamed Mun_Done, takes the tool's sprite and is fully opaque.
		Assert.All(spots, m => Assert.Equal(("Mun_Done", soften.Mun_Done, 1f), (m.name, m.sprite, m.color.a)));
		Assert.All(helps, h => Assert.False(h.activeSelf));
		Assert.True(On(remove));

		Hold(Bar(0), Face, 1.5f);
		Up();
		Assert.All(spots, m => Assert.True(m == null));
		Engine.Run(2);
		Assert.True(On(nan));

		// A fresh untagged pair of spots gives the squeezing tool something to remove.
		spots = Marks("Mun", "", "");
		Hold(Bar(2), Face, 1.3f);
		Up();
		Assert.All(spots, m => Assert.True(m == null));
		Engine.Run(1);
		Assert.True(On(next));
	}

	[Fact]
	public void LooseLashesGoWithSparksThenTheToolGoesBackAndTheNextItemComes()
	{
		var next = Next();
		// The lashes sit at (-1, 2) and (1, 2); the lash line is tagged longmay.
		var lashes = new[] { -1, 1 }.Select(x => Make<SpriteRenderer>("Longmayroi", s => Box(s, .3f, .3f), null, x, 2)).ToArray();
		Make<SpriteRenderer>("Lashline", s => { Box(s, 3, .2f); s.tag = "longmay"; }, null, 0, 2);
		var settings = Go("Settings");
		var tool = Tool<ActiveToPlay>(0, t => t.GetComponent<DrapItem>().GrButtonSetting = settings, true);
		var tip = Tip<CreatEffLongmay>(tool, c => { c.effParticles = new GameObject("Spark"); c.NextItem = next; c.eff = Go("Shine"); c.Parent = tool.gameObject; });
		// A grip at y 1.2 puts the tip on the first lash at (-1, 2).
		Drag(Bar(0), new Vector3(-1, 1.2f, 0), false);
		Assert.True(lashes[0] == null);
		// Moving to x 1 takes the second lash; by then the tip is destroyed and the next item is
		// on.
		Engine.MoveTo(new Vector3(1, 1.2f, 0));
		Engine.Run(.1f);
		Assert.True(lashes[1] == null && Live("Spark(Clone)") && tip == null && On(next));
		Up();
		Engine.Run(1);
		// One second after release the tool is back at its bar slot and the settings button is
		// shown.
		Assert.Equal((Bar(0), true), (tool.transform.position, settings.activeSelf));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void BathSoapShowerRinseAndTheHeadBubblesGo(int seed)
	{
		var next = Next();
		// Each set has two hidden bubbles at x 0 and 1.
		Func<string, GameObject[]> bubbles = name => new[] { 0, 1 }.Select(i => Make<SoapDestroy>(name, b => b.effDestroy = new GameObject("Pop"), null, i, 0, false).gameObject).ToArray();
		GameObject[] head = bubbles("Head"), body = bubbles("Body");
		var rinse = Make<ClearBubbleAuto>("Rinse", c =>
		{
			c.gameObject.AddComponent<Animator>(); c.IsCleanHead = true; c.BubblesHead = head; c.BubblesBody = body;
			c.SoundPlay = sfx; c.effManager = fx; c.effTransformHead = c.transform; c.audiowater = Clip();
		});
		var tap = Make<Xanuoc>("Tap", x =>
		{
			x.gameObject.AddComponent<ActiveToPlay>(); x.gameObject.AddComponent<Animator>(); Box(x).enabled = false;
			x.Water = rinse.GetComponent<Animator>(); x.myHelp = Go("Help"); x.soundplay = sfx; x.effManager = fx; x.CharCtrl = ch; x.NextItem = next;
		}, null, 3, 0);
		var shower = Tool<Voisen>(0, v =>
		{
			v.audio_xanuoc = Clip(); v.effWater = Go("Water");
			var d = v.gameObject.AddComponent<CleanDautam>();
			d.Bubbles = body; d.Shower = tap.GetComponent<ActiveToPlay>(); d.SoundPlay = sfx; d.effManager = fx; d.effTransform = v.transform;
		});
		var soap = Make<ActionShowBubble>("Soaping", a => { a.Bubbles = head; a.myItem = Go("Soap"); a.SoundPlay = sfx; a.effManager = fx; a.effTransform = a.transform; a.NextItem = shower.gameObject; });
		Marks("Dautam", "1", "2");
		// The first frame already starts the rinse's water sound.
		Engine.Frame(.02f);
		Assert.True(rinse.GetComponent<AudioSource>().isPlaying);

		// Each ShowBubble message shows one more head bubble, in order.
		soap.SendMessage("ShowBubble");
		Assert.Equal((true, false), (head[0].activeSelf, head[1].activeSelf));
		soap.SendMessage("ShowBubble");
		soap.SendMessage("Done");
		Engine.Frame(.02f);
		Assert.True(head[1].activeSelf && soap == null && Live("Soap") && Live("Eff(Clone)"));

		// Holding the shower for 1 s washes off the Dautam marks, shows the body bubbles and turns
		// on the tap.
		Hold(Bar(0), Face, 1);
		Assert.True(shower.effWater.activeSelf && shower.GetComponent<AudioSource>().isPlaying);
		Assert.True(!Live("Dautam") && body.All(b => b.activeSelf) && On(tap));
		Up();
		// Releasing the shower turns off its water effect and stops its sound.
		Assert.False(shower.effWater.activeSelf || shower.GetComponent<AudioSource>().isPlaying);

		Click(tap.transform.position);
		Assert.Equal(2, State(rinse));
		// Seed 0 draws the finish sound and the next item a second later, seed 1 the smile and the next item two seconds later.
		UnityEngine.Random.InitState(seed);
		Engine.Run(3.1f);
		Assert.Equal((seed, seed == 0), (State(ch), sfx.GetComponent<AudioSource>().isPlaying));
		Engine.Run(1);
		Assert.Equal(seed == 0, On(next));
		Engine.Run(1);
		Assert.True(On(next));

		// The rinse clears only the head bubbles; the body bubbles stay.
		rinse.SendMessage("CleanBegin");
		Engine.Run(3);
		Assert.True(head.All(b => b == null) && body.All(b => b != null));
		rinse.SendMessage("DoneActionClean");
		Engine.Frame(.02f);
		Assert.True(rinse == null);
	}

	[Fact]
	public void TheDryerDriesTheWetHairThenGoesBackAndTheNextItemComes()
	{
		var next = Next();
		var dryer = Tool<Maysay_CheckShowGui>(0, m =>
		{
			m.mygui = gui.gameObject; m.Zoom = zoom; m.Parent = m.gameObject;
			m.cleanControl = Tip<CleanWater>(m, w =>
			{
				w.nameClean = "Wet"; w.soundPlay = sfx; w.effManager = fx; w.effTransform = w.transform; w.Char = ch;
				w.Parent = m.gameObject; w.Zoom = zoom; w.NextItem = next; w.Toceff = Go("Wind");
			});
		}, true);
		Marks("Wet", "", "");
		// The dryer works through its tip, so it is held at Grip; while it is held, the wind
		// effect is on and the dryer is off the bar.
		Hold(Bar(0), Grip, 1);
		Assert.True(dryer.transform.parent == null && State(zoom) == 1 && dryer.cleanControl.Toceff.activeSelf);
		Engine.Run(.8f);
		Up();
		// Releasing after 1.8 s in all finds the wet marks gone, the wind off and the dryer back
		// at its bar slot.
		Assert.False(Live("Wet") || dryer.cleanControl.Toceff.activeSelf);
		Assert.Equal((gui.transform, new Vector3(0, 0, 0)), (dryer.transform.parent, dryer.transform.localPosition));
		Assert.True(State(ch) == 1 && Live("Eff(Clone)"));
		Engine.Run(2);
		Assert.Equal(2, State(zoom));
		Engine.Run(1);
		Assert.True(gui.transform.localPosition == gui.posNew && On(next));
	}

	[Fact]
	public void ChangingScreenFadesThenShowsTheSecondGroupAndDropsTheFirst()
	{
		var cam = Make<CamMove>("Cam", c => { c.Fade = Go("Fade"); c.Gr1 = Go("Gr1"); c.Gr2 = Go("Gr2"); });
		cam.SendMessage("Call_ChangeScreen");
		Assert.True(cam.Fade.activeSelf);
		// The second group is still hidden at 0.9 s and shown by 1.1 s, when the camera stands at
		// (0, -6, -30) and the first group is destroyed.
		Engine.Run(.9f);
		Assert.False(cam.Gr2.activeSelf);
		Engine.Run(.2f);
		Assert.Equal(new Vector3(0, -6, -30), cam.transform.position);
		Assert.True(cam.Gr2.activeSelf && cam.Gr1 == null);
	}
}
