/*
 * Plays the cockroach level through one run. Cockroaches builds every object inactive, wires the
 * popups, spray, both roaches, character and finish screen into the GianControl, and only then
 * activates it. Live counts the roaches whose collider is still enabled. The test moves the engine
 * clock through both intro popups, then checks that a 1.5 s touch kills nothing. It then holds the
 * spray on the left and later on the right until no roach is left and the finish popup shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CockroachTest : GameTest
{
	static Vector3 V(float x, float y) => new Vector3(x, y, 0);

	// The cockroach level: two intro popups, the two cockroach originals (hidden, at x = -3 and 3), the spray at (0, -3) and the finish screen.
	static GianControl Cockroaches()
	{
		Sfx();
		var ch = Character();
		// The character starts disabled; the first intro popup is expected to enable it.
		ch.enabled = false;
		// Made inactive so that all its fields are set before the SetActive call at the end of
		// this method wakes it.
		var gc = Make<GianControl>("Gian", null, null, 0, 0, false);
		// TimeMove = 1 means the spray takes about a second to tween back, which is why the test
		// waits 1.1 s after a release.
		var spray = Make<TweenManager>("Spray", t => { t.TimeMove = 1; t.gameObject.AddComponent<DrapItem>(); Box(t); }, null, 0, -3, false);
		// Every roach targets the spray's collider, so contact with the dragged spray is what each
		// CheckDie reacts to; index 0 sits at x = -3 and index 1 at x = 3.
		CheckDie Roach(string name, int index, float x) => Make<CheckDie>(name, c =>
		{
			c.gameObject.AddComponent<Animator>();
			Box(c);
			(c.Target, c.index, c.giancontrol) = (spray.GetComponent<Collider2D>(), index, gc);
		}, null, x, 0, false);
		var p = new[] { Go("Popup1"), Go("Popup2") };
		gc.popupManager = Make<Lv2_PopupManager>("Popups", m =>
		{
			(m.listPopup, m.ListSound, m.PopupBeptruong) = (p, new[] { Clip(), Clip() }, p[0].AddComponent<Animator>());
			(m.charcontrol, m.gianControl) = (ch, gc);
		});
		(gc.Clone1, gc.Clone2, gc.myItem, gc.charControl) = (Roach("Clone1", 0, -3).gameObject, Roach("Clone2", 1, 3).gameObject, spray.gameObject, ch);
		gc.finishsc = Make<FinishScreen>("Finish", f => f.PopupFinish = Go("PopupFinish"));
		gc.gameObject.SetActive(true);
		return gc;
	}

	/// <summary>
	/// A dying roach keeps its object for a while with its collider off, so counting enabled
	/// colliders gives only the live ones.
	/// </summary>
	static CheckDie[] Live() => Object.FindObjectsOfType(typeof(CheckDie)).Cast<CheckDie>().Where(c => c.GetComponent<Collider2D>().enabled).ToArray();

	[Fact]
	public void HoldingTheSprayTwoSecondsKillsEachOfFourCockroachesThenTheFinishShows()
	{
		var gc = Cockroaches();
		var pm = gc.popupManager;
		Engine.Frame(0.02f);
		pm.SendMessage("PlayAudioIntro_1");
		Engine.Run(1.6f);
		Assert.True(pm.listPopup[0] == null && gc.charControl.enabled);
		Assert.Equal(new[] { "Clone1", "Clone2" }, Live().Select(c => c.name).OrderBy(n => n));
		Engine.Run(2f);
		Assert.True(pm.listPopup[1].activeSelf && !gc.myItem.activeSelf);
		pm.SendMessage("PlayAudioIntro_2");
		Engine.Run(1.6f);
		Assert.True(pm.listPopup[1] == null && gc.myItem.activeSelf);

		// A touch of 1.5 s kills nothing; the spray goes back.
		var first = Live().Single(c => c.name == "Clone1");
		Drag(V(0, -3), V(-3, 0), false);
		Engine.Run(1.5f);
		Engine.Release();
		Engine.Run(1.1f);
		Assert.Equal(2, Live().Length);

		// Held on the left, three die in turn: the first falls spinning and is removed, and another comes out until four have come.
		Drag(V(0, -3), V(-3, 0), false);
		Engine.Run(1f);
		Assert.True(!first.GetComponent<Collider2D>().enabled && first.transform.position.y < 0 && first.transform.rotation.eulerAngles.z > 0);
		Assert.Equal(2, Live().Length);
		Engine.Run(4f);
		Assert.True(first == null);
		Assert.Equal("Clone2", Live().Single().name);

		// The pointer is still held, so moving it slides the spray onto Clone2 without a new
		// press.
		Engine.MoveTo(V(3, 0));
		Engine.Run(2f);
		Assert.Single(Live());
		// Clone2 dies between 2.0 and 2.1 s of contact, matching the two-second hold.
		Engine.Run(0.1f);
		Assert.Empty(Live());
		Engine.Run(1.9f);
		Assert.True(gc.myItem == null && !gc.finishsc.PopupFinish.activeSelf);
		// The spray is destroyed first, and the finish popup appears between 1.9 and 2.1 s after
		// the last roach dies.
		Engine.Run(0.2f);
		Assert.True(gc.finishsc.PopupFinish.activeSelf);
	}
}
