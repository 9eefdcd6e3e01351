/*
 * Replays short play sequences in the running game and checks the state each one leaves behind.
 * The sequences cover enemy summons, how talks end, saving on quit, inventory slot rules, storage
 * labels, an item tooltip, and two network RPCs. Next and Hand are shared steps for the talk
 * tests. Hand sets the quest state and an inventory slot before opening a talk, so each talk sees
 * its item.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Slips in the game, each through the play that shows it.</summary>
public class SlipTests : TestBase
{
	/// <summary>
	/// The game's private inventory array, so writes to its slots change the live game.
	/// </summary>
	Item[] inventory => Field<Item[]>(game, "inventory");
	/// <summary>
	/// Builds an item from an id and quantity, with the remaining values zeroed.
	/// </summary>
	static Item New(int id, int q = 1) => new Item(id, q, 0, 0, 0, new int[3], new int[3]);

	[Fact]
	public void CreatorAndDemonSummonTheirMinionsOnTheHost()
	{
		StartGame();
		Vector3 p = MenuScript.player.transform.position;
		Network.Instantiate(Resources.Load("e/creator"), p + new Vector3(8, 0, 0), Quaternion.identity, 0);
		GameObject demon = (GameObject)Network.Instantiate(Resources.Load("e/demon"), p + new Vector3(-8, 0, 0), Quaternion.identity, 0);
		demon.SendMessage("TD", new float[] { 1, -100 });
		// Both enemies get up to 9000 frames to summon, and the loop stops early once both clone
		// kinds are active.
		for (int i = 0; i < 9000 && (Engine.ActiveObjects("cthu(Clone)").Count == 0 || Engine.ActiveObjects("demonsliver(Clone)").Count == 0); i++) {
			// Each frame the player is put back in place and healed to full, so they stay near the
			// enemies and survive until the summons appear.
			MenuScript.player.transform.position = p;
			GameScript.hp = GameScript.maxhp;
			Engine.Step();
		}
		Assert.NotEmpty(Engine.ActiveObjects("cthu(Clone)"));
		Assert.NotEmpty(Engine.ActiveObjects("demonsliver(Clone)"));
	}

	string Panel => game.menuTalking.GetComponent<MenuTalking>().txtTalking.text;

	/// <summary>
	/// The first click finishes writing, and the second moves past the line, with a second of
	/// frames to settle.
	/// </summary>
	void Next()
	{
		Host.Click("talking");
		Engine.Step(2);
		Host.Click("talking");
		Engine.Run(1);
	}

	/// <summary>At that allegiance and stage, with the item in the slot, opens the talk and clicks past its first line.</summary>
	void Hand(int allegiance, int stage, int slot, Item item, System.Action npc)
	{
		Menuu.curAllegiance = allegiance;
		GameScript.allegianceQuest = stage;
		inventory[slot] = item;
		npc();
		Engine.Run(1);
		// Next clicks past the opening line, so the hand-in step is the one that runs.
		Next();
	}

	[Fact]
	public void EscapeEndsATalkAndTalksEndWhereTheySay()
	{
		StartGame();
		game.NPCHelpBot();
		Engine.Run(1);
		// Cancel closes a talk that is already open.
		Input.Press("Cancel");
		Engine.Run(1);
		Assert.False(Field<bool>(game, "talking"));
		// Roland takes the 10 Orichalcum once, and the next click closes the talk.
		Hand(1, 2, 4, New(2, 25), game.NPCRoland);
		// Of the 25 items in slot 4, 10 are taken, leaving 15.
		Assert.Equal(15, inventory[4].q);
		Assert.False(Field<bool>(game, "talking"));
		// So do Roland's document at stage 7 and Faust's 100 Ashen Dust at stage 3.
		Hand(1, 7, 5, New(42, 2), game.NPCRoland);
		// Slot 6 drops from 250 to 150 once 100 are taken, and the document in slot 5 stays at 1.
		Hand(2, 3, 6, New(53, 250), game.NPCFaust);
		Assert.Equal(new[] { 1, 150 }, new[] { inventory[5].q, inventory[6].q });
		Assert.False(Field<bool>(game, "talking"));
		// The assassinated Ringabolt's last line is followed by the exit.
		Menuu.curAllegiance = 3;
		GameScript.allegianceQuest = 6;
		game.NPCRingabolt();
		Engine.Run(1);
		Next();
		Assert.Equal("I only... Wanted to help...", Panel);
		// A further Next leaves the same last line on the panel with the talk closed, so nothing
		// follows it.
		Next();
		Assert.Equal("I only... Wanted to help...", Panel);
		Assert.False(Field<bool>(game, "talking"));
		NoErrors();
	}

	[Fact]
	public void ClosingTheGameSavesIt()
	{
		StartGame();
		inventory[3] = New(52, 40);
		Application.Quit();
		Engine.Run(1);
		// Folder is set to the same folder again before reading, so the lookup targets this test's
		// save folder.
		PreviewLabs.PlayerPrefs.Folder = saveDir;
		Assert.Equal(40, PreviewLabs.PlayerPrefs.GetInt("03q"));
		NoErrors();
	}

	[Fact]
	public void InventoryRulesKeepDroidsOutOfTheFirstSlotsRaceOnRingsAndStorageLabels()
	{
		PreviewLabs.PlayerPrefs.SetInt("0race", 3);
		PreviewLabs.PlayerPrefs.SetInt("0variant", 1);
		StartGame();
		Input.Press("Inventory");
		Engine.Step(2);
		// A fourth droid can't be swapped into slots 0-5.
		for (int i = 42; i < 45; i++) inventory[i] = New(1001);
		inventory[2] = New(5, 3);
		SetField(game, "droidCount", 3);
		SetField(game, "holdingItem", New(1002));
		Host.Click("2", null, 16);
		Engine.Step(2);
		Assert.Equal(5, inventory[2].id);
		Assert.Equal(1002, Field<Item>(game, "holdingItem").id);
		// An id 0, quantity 0 item empties the hand before the next step.
		SetField(game, "holdingItem", New(0, 0));
		// Shift-clicking a ring into storage keeps the race and variant.
		game.SendMessage("Storage");
		Engine.Step(2);
		inventory[40] = New(900);
		// Shift stays down through the click and half a second of frames.
		Input.Hold("left shift", true);
		Host.Click("40", null, 16);
		Engine.Run(0.5f);
		Input.Hold("left shift", false);
		Assert.Equal(0, inventory[40].id);
		Assert.Equal(3, GameScript.equippedIDs[4]);
		Assert.Equal(1, GameScript.equippedIDs[5]);
		NoErrors();
	}

	[Fact]
	public void TheModSlotLeavesTheStorageLabels()
	{
		StartGame();
		Field<Item[]>(game, "storage")[0] = New(5, 7);
		inventory[0] = New(400);
		game.SendMessage("Storage");
		Engine.Step(2);
		Assert.Equal("7", game.txtQStorage[0].text);
		game.SendMessage("NPCGearMod");
		Engine.Step(2);
		// The tag argument picks between the two objects named 0. The untagged one is clicked
		// first, then the mod slot.
		Host.Click("0", "Untagged", 16);
		Engine.Step(2);
		Host.Click("0", "mod", 16);
		Engine.Step(2);
		Assert.Equal(400, Field<Item[]>(game, "modSlot")[0].id);
		Assert.Equal("7", game.txtQStorage[0].text);
		NoErrors();
	}

	[Fact]
	public void Item47SaysAnimation()
	{
		StartGame();
		inventory[3] = New(47);
		Input.Press("Inventory");
		Engine.Step(2);
		Host.Point("3", null, 16);
		Engine.Step(2);
		Assert.Contains("message and animation.", Host.Show());
		NoErrors();
	}

	[Fact]
	public void ProjectileMakerShotsCarryTheCallersDamageAndServerDropsKeepTheWholeItem()
	{
		StartGame();
		GameObject maker = MenuScript.player.GetComponent<PlayerScript>().projectileMaker;
		maker.GetComponent<NetworkView>().RPC("SpawnProjectile", RPCMode.All, Network.AllocateViewID(), 400, Vector3.right, 12);
		Assert.Equal(12, Field<int>(Engine.ActiveObjects("shot400(Clone)")[0].GetComponent<Projectile>(), "damage"));
		// In the array, the values 300, 500, 2, 201 and 3 sit at indices 0, 2, 3, 5 and 8, and the
		// spawned item must carry them as id, exp, tier and its first aspect and aspect level.
		game.GetComponent<NetworkView>().RPC("SpawnItem", RPCMode.Server, new int[] { 300, 1, 500, 2, 0, 201, 0, 0, 3, 0, 0 }, Vector3.zero);
		Item item = Field<Item>(Engine.ActiveObjects("i(Clone)")[0].GetComponent<ItemScript>(), "item");
		Assert.Equal(new[] { 300, 500, 2, 201, 3 }, new[] { item.id, item.exp, item.tier, item.aspect[0], item.aspectLvl[0] });
		NoErrors();
	}
}
