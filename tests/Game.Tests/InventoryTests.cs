/*
 * Exercises inventory slots, storage pages and gear slots. Each fact writes saved items with Save
 * before StartGame, then clicks slot colliders by name. Click uses layer 16 for slots by default,
 * while page and button colliders use layer 0 and the drop area layer 17. Held and Inv read the
 * cursor item and the inventory fresh from the game on each use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : TestBase
{
	Item[] Inv => Field<Item[]>(game, "inventory");
	Item Held => Field<Item>(game, "holdingItem");
	/// <summary>
	/// Keys are "0" plus the slot: Save(2, 300, 1) writes "02id" = 300 and "02q" = 1.
	/// </summary>
	static void Save(int slot, int id, int q) { PreviewLabs.PlayerPrefs.SetInt("0" + slot + "id", id); PreviewLabs.PlayerPrefs.SetInt("0" + slot + "q", q); }
	static void Click(string name, string tag = null, int layer = 16, int button = 0) { Host.Click(name, tag, layer, button); Engine.Step(2); }
	/// <summary>
	/// Single fails unless exactly one such clone is active.
	/// </summary>
	static GameObject Spawned(string name) => Engine.ActiveObjects(name + "(Clone)").Single();

	[Fact]
	public void TheInventoryOpensAndItsSlotsSplitMergeSwapAndShowTheItem()
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		// Slot 0 holds 9990 of item 1, slot 1 holds 20 of item 1, and slot 2 holds item 300.
		Save(0, 1, 9990); Save(1, 1, 20); Save(2, 300, 1);
		StartGame();
		Input.Press("Inventory");
		Engine.Step(2);
		Assert.True(game.inventoryMain.activeSelf);
		Assert.Equal("Tester", game.txtName[0].text);
		Assert.Equal("" + game.GetFinalStat(1), game.txtPlayerStat[1].text);
		// A right click splits the 20 in half: 10 go on the cursor and 10 stay.
		Click("1", button: 1);
		Assert.Equal("10", game.holdingItemTxt.text);
		Assert.Equal("10", game.txtQ[1].text);
		Assert.StartsWith("Planet Stone\n", game.hoverItem.GetComponent<TextMesh>().text);
		// 9990 + 10 = 10000 is above the 9999 cap, so slot 0 fills to 9999 and 1 stays held.
		Click("0");
		Assert.Equal("9999", game.txtQ[0].text);
		Assert.Equal(1, Held.q);
		// A right click on empty slot 3 places one: the cursor's last item moves there and the
		// hand empties.
		Click("3", button: 1);
		Assert.Equal(1, Inv[3].q);
		Assert.Equal(0, Held.id);
		// Item 300 is taken from slot 2 and swapped into slot 0, putting the 9999 stack on the
		// cursor.
		Click("2");
		Click("0");
		Assert.Equal(300, Inv[0].id);
		Assert.Equal(9999, Held.q);
		// Closing with a held stack drops it into the world as an i2 clone with the i/i1 icon.
		Input.Press("Cancel");
		Engine.Step(2);
		Assert.False(game.inventoryMain.activeSelf);
		Assert.Equal(0, Held.id);
		Assert.Equal("i/i1", Spawned("i2").GetComponent<Renderer>().material.name);
		NoErrors();
	}

	[Fact]
	public void StoragePagesFollowTheLevelThatCreditsUpgrade()
	{
		Save(0, 1, 5); Save(1, 52, 3000);
		StartGame();
		game.SendMessage("Storage");
		Engine.Step(2);
		Assert.Equal("2500", game.txtStorageCost[0].text);
		// A shift click moves slot 0 straight into storage slot 0.
		Input.Hold("left shift", true);
		Click("0");
		Input.Hold("left shift", false);
		Assert.Equal(1, Field<Item[]>(game, "storage")[0].id);
		Assert.Equal(0, Inv[0].id);
		// At storage level 1 page2 does not open: curStoragePage stays 0.
		Click("page2", layer: 0);
		Assert.Equal(0, Field<int>(game, "curStoragePage"));
		// 3000 − 2500 leaves 500 credits; level 2 is saved, the next cost is 5000, and page2 now
		// opens.
		Click("bStorageU", layer: 0);
		Assert.Equal(500, game.GetCredits());
		Assert.Equal("5000", game.txtStorageCost[0].text);
		Assert.Equal(2, PreviewLabs.PlayerPrefs.GetInt("storageLevel"));
		Click("page2", layer: 0);
		Assert.Equal(2, Field<int>(game, "curStoragePage"));
		// 500 is below 5000, so the upgrade fails with the error text.
		Click("bStorageU", layer: 0);
		Assert.Equal("Not enough Credits!", Spawned("txtError").GetComponent<TextMesh>().text);
		NoErrors();
	}

	[Fact]
	public void AClickOnTheDropAreaDropsTheHeldItemAtTheCursor()
	{
		Save(0, 7, 4);
		StartGame();
		Input.Press("Inventory");
		Engine.Step(2);
		Click("0");
		// The drop lands at the cursor's world point with z set to 0.
		Click("dropArea", layer: 17);
		GameObject drop = Spawned("i2");
		Assert.Equal("i/i7", drop.GetComponent<Renderer>().material.name);
		Vector3 at = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Assert.Equal(new Vector3(at.x, at.y, 0), drop.transform.position);
		Assert.Equal(0, Held.id);
		Assert.False(game.holdingItemObj.activeSelf);
		NoErrors();
	}

	[Fact]
	public void GearEquipsOnlyIntoItsBandAndRaisesTheStatsAndMaxima()
	{
		// Saved slot 0 holds item 345 at tier 3, and slot 1 holds item 1000.
		Save(0, 345, 1); PreviewLabs.PlayerPrefs.SetInt("00tier", 3); Save(1, 1000, 1);
		StartGame();
		Input.Press("Inventory");
		Engine.Step(2);
		int str = game.GetFinalStat(1), maxhp = GameScript.maxhp;
		Click("0");
		// Slot 37 refuses it; slot 36 takes it, sets equippedIDs[0] and returns the sword 300 to
		// the cursor.
		Click("37");
		Assert.Equal("Cannot place that there!", Spawned("txtError").GetComponent<TextMesh>().text);
		Click("36");
		Assert.Equal(345, GameScript.equippedIDs[0]);
		// tier 3 x 3 + base 15 x level 1 on, the starting sword's 1 off
		Assert.Equal("" + (str + 9 + 15 - 1), game.txtPlayerStat[1].text);
		Assert.Equal(300, Held.id);
		Assert.True(GameScript.maxhp > maxhp);
		Assert.Equal(GameScript.hp + "/" + GameScript.maxhp, game.txtHP[0].text);
		Assert.Equal(GameScript.mana + "/" + GameScript.maxmana, game.txtMana[0].text);
		// The sword goes back to slot 0, and item 1000 goes into slot 42, which becomes droid 0's
		// trueID.
		Click("0");
		Click("1");
		Click("42");
		Assert.Equal(1000, Field<GameObject[]>(game, "droid")[0].GetComponent<DroidScript>().trueID);
		NoErrors();
	}
}
