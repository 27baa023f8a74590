/*
 * Builds the seventh level's shop by hand and plays it through. The intro popups run first and
 * reveal the character. Then eight picked items are dragged into the trolley, and each pick is
 * checked against the think bubble, the checklist and the help hint. The camera steps through its
 * stops as picks move to later shelves, and the finish popup shows after the eighth drop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShoppingTest : GameTest
{
	// The intro popups, the hidden character with the think bubble, checklist and a UI piece at (2,5), the shop, the
	// camera stops 10 apart with the trolley below the camera, and 24 items on four shelves (item i has index 23-i).
	static (Lv7_PopupManager, lv7_ShopControl, Transform) Shop()
	{
		Sfx();
		var ch = Go("Char");
		var cam = Camera.main.gameObject.AddComponent<lv7_CameraMove>();
		// There are four camera stops, at x 0, 10, 20 and 30, each at z -10.
		cam.pos = Enumerable.Range(0, 4).Select(k => new Vector3(10 * k, 0, -10)).ToArray();
		// The trolley is a child of the camera, so it moves with it; the test reaches it by
		// GetChild(0) and reads the camera position through its parent.
		var trolley = Box(Make<Transform>("Trolley", null, cam.gameObject, 0, -3));
		var shop = Make<lv7_ShopControl>("Shop", s => { s.HelpBegin = Go("Help"); s.DoneEff = Enumerable.Range(0, 8).Select(k => Go("Done" + k)).ToArray(); s.finishsc = Make<FinishScreen>("Finish", f => f.PopupFinish = Go("PopupFinish")); s.camControl = cam; });
		// Item i sits on shelf i / 6 at x 10·(i/6) + 1.5·(i%6) - 4. For example, item 7 is on
		// shelf 1 at x 7.5 with index 16. Colliders start off, so only items the shop enables can
		// be dragged.
		var items = Enumerable.Range(0, 24).Select(i => Make<ItemShopping>("Item" + i, s => { Box(s).enabled = false; s.gameObject.AddComponent<DrapItem>(); s.index = 23 - i; s.Target = trolley; s.shopControl = shop; }, null, 10 * (i / 6) + 1.5f * (i % 6) - 4, 2).gameObject).ToArray();
		SpriteRenderer[] Renders(string n) => Enumerable.Range(0, 8).Select(k => Make<SpriteRenderer>(n + k, null, ch)).ToArray();
		// There is one think picture per item, looked up through the item's index field rather
		// than its position in the array.
		shop.think = Make<lv7_ThinkControl>("Think", t => { t.RenderUiThink = Renders("Th"); t.RenderChecklist = Renders("Ch"); t.AllItemEnable = items; t.AllImagethinkEnable = items.Select(x => NewSprite()).ToArray(); }, ch);
		var ui = Make<Transform>("Ui", null, ch, 2, 5).transform;
		Make<lv7_uimove>("UiMove", u => u.ui = new[] { ui.gameObject }, ch);
		var pm = Make<Lv7_PopupManager>("Popups", p => { p.listPopup = new[] { Go("P1"), Go("P2") }; p.ListSound = new[] { Clip(), Clip() }; p.PopupBeptruong = Make<Animator>("Chef"); p.PopupLina1 = Make<Animator>("Girl"); p.Character = ch; });
		return (pm, shop, ui);
	}

	[Fact]
	public void IntroThenEightPickedItemsIntoTheTrolleyFinish()
	{
		// A fixed seed makes the shop's picks repeat from run to run.
		Random.InitState(5);
		var (pm, shop, ui) = Shop();
		var (think, help, items) = (shop.think, shop.HelpBegin, shop.think.AllItemEnable);
		var trolley = shop.camControl.transform.GetChild(0);
		Engine.Frame(0.02f);
		Assert.True(pm.listPopup[0].activeSelf);
		pm.SendMessage("PlayAudioIntro_1");
		Engine.Run(1.6f);
		Assert.True(pm.listPopup[0] == null && pm.listPopup[1].activeSelf);
		pm.SendMessage("PlayAudioIntro_2");
		Engine.Run(2.7f);
		Assert.True(pm.listPopup[1] == null && pm.Character.activeSelf);
		// After the second intro the UI piece drops from y 5 to -0.1 and keeps x 2.
		Assert.Equal(new Vector3(2, -0.1f, 0), ui.localPosition);
		shop.SendMessage("GetItemToUse");
		for (int k = 0; k < 8; k++)
		{
			var item = items.Single(x => x.GetComponent<Collider2D>().enabled);
			// Two picks come from each shelf: picks 2 and 3 come from items 6 to 11.
			Assert.Equal(k / 2, System.Array.IndexOf(items, item) / 6);
			var picture = think.AllImagethinkEnable[item.GetComponent<ItemShopping>().index];
			Assert.Equal(picture, think.RenderUiThink[k].sprite);
			Assert.Equal(picture, think.RenderChecklist[k].sprite);
			Assert.True(help.activeSelf);
			// The help hint sits 0.3 right of and 0.3 above the item it points at.
			Assert.Equal(item.transform.position + new Vector3(0.3f, 0.3f, 0), help.transform.position);
			Drag(item.transform.position, trolley.position);
			Assert.True(shop.DoneEff[k].activeSelf && !help.activeSelf);
			Assert.Equal(trolley, item.transform.parent);
			Engine.Run(3.1f);
		}
		Assert.True(shop.finishsc.PopupFinish.activeSelf);
		// After the last pick the camera rests at the fourth stop, x 30.
		Assert.Equal(30, trolley.parent.position.x);
	}
}
