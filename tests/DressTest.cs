/*
 * Tests the dress-up level: the intro popups, two sliding groups of pickers, the close button, and
 * pickers that change sprites and keep the choice in PlayerPrefs. Build lays out the scene. Show0
 * and Show1 in the menu each bring their own group in to In and send the other one back to Out.
 * Hair and shoes are ItemManagers on the character, the hair with a HairBack child, and the tail
 * is a ChangeDuoi over three child objects of which one is active. Shown and TailShown check both
 * what is displayed and what PlayerPrefs holds, so the last test can reload the level, rebuild it
 * and see the saved choices come back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressTest : GameTest
{
	/// <summary>
	/// In is where a shown group sits and Out is where groups start and return to; group tweens
	/// take 0.5 s, so the tests wait 0.6 s.
	/// </summary>
	static readonly Vector3 In = new Vector3(0, -3, 0), Out = new Vector3(0, -6, 0);

	class Dress { public lv9_PopupManager pm; public GameObject[] pops, grs, shows, tails; public CharControl ch; public GameObject menu, canvas; public ItemManager hair, shoes; public ChangeDuoi tail; public ActiveToPlay next; }

	// A picker showing its default sprite, as its scene sets it.
	static ItemManager Item(string name, GameObject parent, ItemManager child = null, SoundEffect sfx = null, EffDoneAction fx = null, int indexDefault = 0) => Make<ItemManager>(name, m =>
	{
		(m.imgs, m.ChildOJ, m.CheckSpriteAwake, m.SoundEff, m.EffManager, m.IndexDefault) = (new[] { NewSprite(), NewSprite(), NewSprite() }, child, true, sfx, fx, indexDefault);
		m.gameObject.AddComponent<SpriteRenderer>().sprite = m.imgs[indexDefault];
	}, parent);

	static Dress Build()
	{
		var sfx = Sfx();
		var fx = Effects();
		// The effect prefab is made active so its copies are active too; a test finds a copy by
		// the name Eff(Clone).
		fx.effs[0].SetActive(true);
		var d = new Dress { ch = Character(), menu = Go("Menu"), canvas = new GameObject("Canvas") };
		d.ch.enabled = false;
		d.next = Make<ActiveToPlay>("Next", a => Box(a).enabled = false, null, 3, 3);
		d.pops = new[] { Go("Popup1"), Go("Popup2") };
		// Both groups start at local y = -6, which equals Out.
		d.grs = new[] { "GrHair", "GrShoes" }.Select(n => Make<TweenManager>(n, t => (t.posNew, t.TimeMove) = (In, 0.5f), null, 0, -6).gameObject).ToArray();
		d.pm = Make<lv9_PopupManager>("Popups", p =>
		{
			(p.listPopup, p.ListSound, p.Character, p.UIBEGIN) = (d.pops, new[] { Clip(), Clip() }, d.ch, d.menu);
			(p.PopupBeptruong, p.PopupLina1) = (d.pops[0].AddComponent<Animator>(), d.pops[1].AddComponent<Animator>());
		});
		// Each show button holds its own group and the other one. CheckShowGR on the same object
		// gets the same pairing plus both icons, and ShowMyGr is expected to scale the chosen icon
		// to 1.2.
		d.shows = Enumerable.Range(0, 2).Select(i => Make<Lv9_ShowGr>("Show" + i, s => (s.myGr, s.otherGrs) = (d.grs[i], new[] { d.grs[1 - i] }), d.menu).gameObject).ToArray();
		for (int i = 0; i < 2; i++)
		{
			var c = d.shows[i].AddComponent<CheckShowGR>();
			(c.gr_active, c.gr_disactive, c.myIcon, c.otherIcon) = (d.grs[i], new[] { d.grs[1 - i] }, d.shows[i], new[] { d.shows[1 - i] });
		}
		// Hair gets sound, effect and a HairBack child that must follow its choice; shoes get none
		// of these.
		d.hair = Item("Hair", d.ch.gameObject, Item("HairBack", d.ch.gameObject), sfx, fx);
		d.shoes = Item("Shoes", d.ch.gameObject);
		// The button sets both pickers to option 2 and, with IsMovebackWhenChange, is expected to
		// send group 0 back to Out.
		Make<ChangeModelWithIndex>("Btn", b => (b.Model, b.index, b.IsMovebackWhenChange, b.Parent) = (new[] { d.hair, d.shoes }, 2, true, d.grs[0]), d.grs[0]);
		// Closing is expected to destroy the canvas at once, enable Next's collider, and destroy
		// group 0 after its tween.
		Make<lv9_CloseUI>("Close", c => (c.Parent, c.Canvas, c.NextItem) = (d.grs[0], d.canvas, d.next), d.grs[0]);
		var tail = Go("Tail", d.ch.gameObject);
		// TailShown reads the index from the fifth character of the active child's name:
		// "Tail2"[4] is '2', and '2' - '0' gives 2.
		d.tails = Enumerable.Range(0, 3).Select(i => Go("Tail" + i, tail)).ToArray();
		d.tails[0].SetActive(true);
		d.tail = tail.AddComponent<ChangeDuoi>();
		(d.tail.imgs, d.tail.CheckSpriteAwake, d.tail.SoundEff, d.tail.EffManager) = (d.tails, true, sfx, fx);
		// Activated only after imgs and the flags are set.
		tail.SetActive(true);
		// One frame lets the scripts' start-up run before a test reads anything.
		Engine.Frame(0.02f);
		return d;
	}

	[Fact]
	public void IntroPopupsThenCharacterAndMenuShowGroupsComeInAndCloseAllMovesOn()
	{
		var d = Build();
		Assert.True(d.pops[0].activeSelf);
		d.pm.SendMessage("PlayAudioIntro_1");
		// The first popup's Animator state is set to 1 and the popup sound starts in the same
		// call, before any frame runs.
		Assert.Equal(1, d.pops[0].GetComponent<Animator>().GetInteger("state"));
		Assert.True(d.pm.GetComponent<AudioSource>().isPlaying);
		Engine.Run(1.6f);
		Assert.True(d.pops[0] == null);
		Assert.True(d.pops[1].activeSelf);
		d.pm.SendMessage("PlayAudioIntro_2");
		Engine.Run(1.6f);
		Assert.True(d.pops[1] == null);
		Assert.True(d.ch.enabled);
		Assert.True(d.menu.activeSelf);
		d.shows[1].SendMessage("Show");
		Engine.Run(0.6f);
		Assert.Equal(In, d.grs[1].transform.localPosition);
		d.shows[0].SendMessage("Show");
		Engine.Run(0.6f);
		// Showing group 0 while group 1 is in sends group 1 back to Out and deactivates it.
		Assert.Equal((true, In), (d.grs[0].activeSelf, d.grs[0].transform.localPosition));
		Assert.Equal((false, Out), (d.grs[1].activeSelf, d.grs[1].transform.localPosition));
		GameObject.Find("Close").SendMessage("CloseAll");
		Engine.Frame(0.02f);
		Assert.True(d.canvas == null);
		Assert.True(d.next.GetComponent<Collider2D>().enabled);
		Engine.Run(0.6f);
		Assert.True(d.grs[0] == null);
	}

	[Fact]
	public void PickersKeepTheirDefaultOnAFirstRun()
	{
		// No choice has been made in this test, so IndexDefault 1 must stay shown on both kinds of
		// picker.
		var tail = Go("Tail");
		var tails = Enumerable.Range(0, 3).Select(i => Go("Tail" + i, tail)).ToArray();
		tails[1].SetActive(true);
		var picker = tail.AddComponent<ChangeDuoi>();
		(picker.imgs, picker.CheckSpriteAwake, picker.IndexDefault) = (tails, true, 1);
		tail.SetActive(true);
		var hair = Item("Hair", null, null, null, null, 1);
		Assert.Equal((false, true), (tails[0].activeSelf, tails[1].activeSelf));
		Assert.Equal(hair.imgs[1], hair.GetComponent<SpriteRenderer>().sprite);
	}

	// The picker and its ChildOJ show sprite i, kept in PlayerPrefs under their names.
	static void Shown(ItemManager m, int i)
	{
		// The PlayerPrefs key is the object's own name, so Hair and HairBack are stored
		// separately.
		Assert.Equal((m.imgs[i], i), (m.GetComponent<SpriteRenderer>().sprite, PlayerPrefs.GetInt(m.name)));
		if (m.ChildOJ != null)
			Shown(m.ChildOJ, i);
	}

	static void TailShown(Dress d, int i)
	{
		Assert.Equal(i, PlayerPrefs.GetInt("Tail"));
		Assert.Equal(i, d.tails.Single(t => t.activeSelf).name[4] - '0');
	}

	[Fact]
	public void PickersChangeWithEffectAndSoundPassOnAndShowTheChoiceWhenRebuilt()
	{
		var d = Build();
		d.shows[1].SendMessage("ShowMyGr");
		Assert.Equal((true, false), (d.grs[1].activeSelf, d.grs[0].activeSelf));
		Assert.Equal((new Vector3(1.2f, 1.2f, 1), new Vector3(1, 1, 1)), (d.shows[1].transform.localScale, d.shows[0].transform.localScale));
		d.shows[0].SendMessage("Show");
		Engine.Run(0.6f);
		GameObject.Find("Btn").SendMessage("ChangeModel");
		Shown(d.hair, 2);
		Shown(d.shoes, 2);
		Assert.True(GameObject.Find("BGScreen").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(d.hair.transform.position, GameObject.Find("Eff(Clone)").transform.position);
		Engine.Run(0.6f);
		Assert.Equal(Out, d.grs[0].transform.localPosition);
		// AutoChange steps to the next option and wraps around: the hair at 2 goes to 0, then 1.
		// The tail goes 0, 1, 2, then wraps to 0, and after ChangeItem(1) the next step gives 2.
		d.hair.SendMessage("AutoChange");
		Shown(d.hair, 0);
		d.hair.SendMessage("AutoChange");
		d.tail.SendMessage("AutoChange");
		d.tail.SendMessage("AutoChange");
		TailShown(d, 2);
		d.tail.SendMessage("AutoChange");
		TailShown(d, 0);
		d.tail.ChangeItem(1);
		d.tail.SendMessage("AutoChange");
		TailShown(d, 2);
		// After the level reload and a new Build, the pickers must show the last saved choices,
		// hair 1 and tail 2.
		Application.LoadLevel("Dress");
		Engine.Frame(0.02f);
		d = Build();
		Shown(d.hair, 1);
		TailShown(d, 2);
		// ChangeSpriteDefault returns both to IndexDefault 0, and the following AutoChange moves
		// both to 1.
		d.hair.SendMessage("ChangeSpriteDefault");
		d.tail.SendMessage("ChangeSpriteDefault");
		Shown(d.hair, 0);
		TailShown(d, 0);
		d.hair.SendMessage("AutoChange");
		d.tail.SendMessage("AutoChange");
		Shown(d.hair, 1);
		TailShown(d, 1);
	}
}
