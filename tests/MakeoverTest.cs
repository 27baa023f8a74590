/*
 * Plays two parts of the makeover level: combing away a loose hair and then going through the
 * makeup and dress GUIs, and sewing a tear with a needle and four stitches. Salon and Sewing build
 * the objects nested as the scene holds them and return the item the test drags. Gui gives each
 * panel a 0.5 s TweenManager. State reads an Animator's integer "state", which the tests use to
 * follow the zoom, the character and the close-up.
 */
using System;
using UnityEngine;
using Xunit;

public class MakeoverTest : GameTest
{
	static Vector3 V(float x, float y) => new Vector3(x, y, 0);

	/// <summary>
	/// Panels are inactive by default and sit at x = 0.
	/// </summary>
	static TweenManager Gui(string name, GameObject parent = null, bool active = false, float y = 0) => Make<TweenManager>(name, t => t.TimeMove = 0.5f, parent, 0, y, active);

	static int State(Component c) => c.GetComponent<Animator>().GetInteger("state");

	// The comb GUI (comb at -3,0), a loose hair at (3,2), the makeup GUI and the dress GUI with four groups.
	static DrapLuoc Salon()
	{
		var sfx = Sfx();
		var zoom = Make<Animator>("Zoom");
		// The loose hair at (3, 2) has a box to be combed and is found by name in the test.
		Make<SpriteRenderer>("Tocroi", s => Box(s), null, 3, 2);
		var c = Make<lv6_Control>("Control", x => x.Zoom = zoom.gameObject);
		var gui = Gui("GuiComb");
		c.gui_chaidau = gui.gameObject;
		var m = Make<Lv5_Gui1>("GuiMakeup", x => x.control = c, null, 0, 0, false);
		var g = c.gui_trangdiem = m.gameObject;
		// Main1 starts active and Main2 inactive; Main2 holds the three makeup groups.
		m.guimain1 = Gui("Main1", g, true).gameObject;
		var main2 = m.guimain2 = Go("Main2", g);
		m.blackbg = Make<Transform>("Black", null, g).gameObject;
		(m.gui_trongmat, m.gui_phanma, m.gui_sonmoi) = (Go("Eyes", main2), Go("Powder", main2), Go("Lips", main2));
		var d = Make<lv6_guidress>("GuiDress", x => x.Zoom = zoom.gameObject, null, 0, 0, false);
		c.gui_thaydo = d.gameObject;
		(d.gr1, d.gr2, d.gr3, d.gr4) = (Gui("Gr1", c.gui_thaydo).gameObject, Gui("Gr2", c.gui_thaydo).gameObject, Gui("Gr3", c.gui_thaydo).gameObject, Gui("Gr4", c.gui_thaydo).gameObject);
		// The comb is a child of the comb GUI and sits at (-3, 0).
		return Make<DrapLuoc>("Comb", x => { Box(x); x.gameObject.AddComponent<DrapItem>(); x.mygui = gui.gameObject; x.soundplay = sfx; x.effManager = Effects(); x.effTransform = x.transform; x.charcontrol = Character(); x.control = c; }, gui.gameObject, -3);
	}

	[Fact]
	public void CombClearsLooseHairThenMakeupThenDressGroups()
	{
		var comb = Salon();
		var (c, gui, hair) = (comb.control, comb.mygui, GameObject.Find("Tocroi").GetComponent<SpriteRenderer>());
		var m = c.gui_trangdiem.GetComponent<Lv5_Gui1>();
		var d = c.gui_thaydo.GetComponent<lv6_guidress>();
		var groups = new[] { m.gui_trongmat, m.gui_phanma, m.gui_sonmoi };
		Engine.Frame(0.02f);
		Assert.True(gui.activeInHierarchy);
		// Dragging the comb onto the hair without releasing sets the zoom to state 1 at once and
		// unparents the comb while it is held.
		Drag(V(-3, 0), V(3, 2), false);
		Assert.Equal(1, State(c.Zoom.transform));
		Assert.Null(comb.transform.parent);
		Engine.Run(0.5f);
		// Half a second in, the hair is fading (alpha under 0.8); a second later it is gone, the
		// comb is back under its GUI and the character is in state 1.
		Assert.True(hair != null && hair.color.a < 0.8f);
		Engine.Run(1f);
		Assert.True(hair == null);
		Assert.Equal(gui.transform, comb.transform.parent);
		Assert.Equal(1, State(comb.charcontrol));
		Engine.Release();
		// About 3 s after the release the zoom is in state 2, the comb GUI is destroyed and Main2
		// is shown.
		Engine.Run(3.1f);
		Assert.Equal(2, State(c.Zoom.transform));
		Assert.True(gui == null && m.guimain2.activeInHierarchy);

		// ShowGUI2 and ShowGUI3 each leave exactly one of the three groups active.
		m.SendMessage("ShowGUI2");
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(groups, x => x.activeSelf));
		m.SendMessage("ShowGUI3");
		Assert.Equal(new[] { false, false, true }, Array.ConvertAll(groups, x => x.activeSelf));
		// CloseAllGui hides the black background at once; within 1.1 s the makeup GUI is destroyed
		// and the dress GUI is active.
		m.SendMessage("CloseAllGui");
		Assert.False(m.blackbg.activeSelf);
		Engine.Run(1.1f);
		Assert.True(m == null && d.gameObject.activeInHierarchy);

		// Each dress group moves the zoom to its own state (group 2 gives 3, group 4 gives 4), and
		// showing one hides the previous one.
		d.SendMessage("ShowGUI2");
		Assert.Equal(3, State(c.Zoom.transform));
		Assert.True(d.gr2.activeSelf);
		d.SendMessage("ShowGUI4");
		Assert.Equal(4, State(c.Zoom.transform));
		Assert.True(d.gr4.activeSelf && !d.gr2.activeSelf);
	}

	// The needle GUI (needle at -6,3), the tear at (3,0), the close-up (sliding from y -10 to 0) with the inner needle
	// at (0,3) and four stitch marks at y -2.
	static DrapKimkhau Sewing()
	{
		var sfx = Sfx();
		var gui = Gui("GuiNeedle", null, true);
		var lay = Make<LayoutVaao>("Layout", l => l.gameObject.AddComponent<TweenManager>().TimeMove = 0.5f, null, 0, -10, false);
		// The marks sit at x = 3i - 4.5, that is -4.5, -1.5, 1.5 and 4.5. All start transparent
		// and only the first has an enabled box.
		var marks = new Collider2D[4];
		var helps = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			marks[i] = Box(Make<SpriteRenderer>("Mark" + i, s => s.color = new Color(1, 1, 1, 0), lay.gameObject, 3 * i - 4.5f, -2));
			marks[i].enabled = i == 0;
			helps[i] = Go("Help" + i, lay.gameObject);
		}
		// Kim sits inside the close-up at local (0, 3) and starts inactive.
		var kim = Make<Mayao>("Kim", k => { Box(k); k.Parent = k.gameObject.AddComponent<DrapItem>(); k.gameObject.AddComponent<Animator>(); k.gameObject.AddComponent<TweenManager>(); k.Target = marks; k.Help = helps; k.Vetrach = Make<Transform>("Vetrach").gameObject; k.soundplay = sfx; k.effManager = Effects(); k.effTransform = k.transform; k.myLayout = lay; }, lay.gameObject, 0, 3, false);
		lay.Kim = kim.gameObject;
		// The layout gets a back reference to the needle.
		return lay.drapKimkhau = Make<DrapKimkhau>("Needle", n => { Box(n); n.gameObject.AddComponent<DrapItem>(); n.Target = Box(Make<Transform>("Tear", null, null, 3, 0)); n.Zoom = Make<Animator>("Zoom"); n.myLayout = lay.gameObject; n.mayao = kim; n.mygui = gui.gameObject; n.charControl = Character(); n.finishsc = Make<FinishScreen>("Finish", f => f.PopupFinish = Go("PopupFinish")); }, gui.gameObject, -6, 3);
	}

	[Fact]
	public void FourStitchesMendTheTearThenTheNeedleNoLongerOpensTheCloseUp()
	{
		var needle = Sewing();
		var (kim, lay) = (needle.mayao, needle.myLayout.transform);
		var vet = kim.Vetrach;
		Engine.Frame(0.02f);
		// Dropping the needle on the tear at (3, 0) sets zoom state 3 and the needle returns to
		// (-6, 3). The close-up then slides from y -10 to 0, which brings Kim's local (0, 3) to
		// world (0, 3).
		Drag(V(-6, 3), V(3, 0));
		Assert.Equal(3, State(needle.Zoom));
		Assert.Equal(V(-6, 3), needle.transform.position);
		Engine.Run(1.1f);
		Assert.Equal(V(0, 3), kim.transform.position);
		Engine.Press(V(0, 3));
		Engine.Frame(0.02f);
		for (int i = 0; i < 4; i++)
		{
			// Holding on mark i for 2.1 s brings it to full alpha and shows the next mark's help.
			Engine.MoveTo(V(3 * i - 4.5f, -2));
			Engine.Run(2.1f);
			Assert.True(kim.Target[i].GetComponent<SpriteRenderer>().color.a >= 1);
			Assert.True(i == 3 || kim.Help[i + 1].activeSelf);
		}
		Engine.Release();
		Engine.Run(1.1f);
		// After the fourth stitch Kim and Vetrach are destroyed and the character smiles; 2.6 s
		// later the finish popup shows and the needle's collider is on again.
		Assert.True(kim == null && vet == null);
		Assert.Equal(1, State(needle.charControl));
		Engine.Run(2.6f);
		Assert.True(needle.finishsc.PopupFinish.activeSelf && needle.GetComponent<Collider2D>().enabled);

		// A second drop still sets zoom 3, but the close-up stays at y -10.
		Drag(V(-6, 3), V(3, 0));
		Engine.Run(1f);
		Assert.Equal(3, State(needle.Zoom));
		Assert.Equal(-10, lay.position.y);
	}
}
