/*
 * Checks talks, a quest hand-in, the gear forge, portals and Ringabolt's corpse. Each fact builds
 * an entry object with Place, walks onto it and clicks it with Visit, then reads the talk panel
 * and game fields to see what the click did. Visit steps three frames so the overlap registers
 * before the click, and one second after it.
 */
using UnityEngine;
using Xunit;

/// <summary>The player walks to an NPC, station or portal (layer 13, named after its entry point) and clicks it.</summary>
public class InteractionTests : TestBase
{
	string Panel => game.menuTalking.GetComponent<MenuTalking>().txtTalking.text;
	Item[] inventory => Field<Item[]>(game, "inventory");

	static GameObject Place(string name, GameObject g = null)
	{
		// A given object keeps its own name, so Visit later clicks it under that name; the name
		// argument only names a new object.
		g = g ?? new GameObject(name);
		// Unparented, so the position set next is its world position.
		g.transform.parent = null;
		g.transform.position = new Vector3(5, 0, 0);
		g.layer = 13;
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	/// <summary>Walks the player into g and clicks it.</summary>
	static void Visit(GameObject g)
	{
		MenuScript.player.transform.position = g.transform.position;
		Engine.Step(3);
		Host.Click(g.name);
		Engine.Run(1);
	}

	[Fact]
	public void ClickingGafgardStartsHisTalkOnceAndItsEndExitsIt()
	{
		StartGame();
		Visit(Place("NPCGafgard"));
		Assert.Equal("So you wanna be a Galactic Cadet, huh?", Panel);
		Assert.Equal("mat/por/portrait3", game.talkingPortrait.GetComponent<Renderer>().material.name);
		// A click on him while the talk runs does not restart it: the panel shows the talk's next
		// line.
		Host.Click("talking");
		Engine.Run(2);
		Host.Click("NPCGafgard");
		Engine.Run(1);
		Assert.StartsWith("Here's a tip for ya, newbie.", Panel);
		// Two more clicks end the talk and close the panel.
		for (int i = 0; i < 2; i++) {
			Host.Click("talking");
			Engine.Run(2);
		}
		Assert.False(Field<bool>(game, "talking"));
		Assert.False(game.menuTalking.activeSelf);
		// Once the talk is over, he can be talked to again.
		Host.Click("NPCGafgard");
		Engine.Run(1);
		Assert.True(Field<bool>(game, "talking"));
		NoErrors();
	}

	[Fact]
	public void AtlasTakesTheMagiciteAndAdvancesTheQuest()
	{
		StartGame();
		Menuu.curAllegiance = 0;
		GameScript.allegianceQuest = 6;
		// Slot 3 holds two of item 45 while allegiance 0 is at step 6; Atlas empties the slot and
		// moves the quest to 7.
		inventory[3] = new Item(45, 2, 0, 0, 0, new int[3], new int[3]);
		Visit(Place("NPCAtlas"));
		Assert.Equal(0, inventory[3].id);
		Assert.Equal(7, GameScript.allegianceQuest);
		Assert.StartsWith("Thanks for the Magicite.", Panel);
		NoErrors();
	}

	[Fact]
	public void AForgeOpensTheGearForgeAndEscapeClosesIt()
	{
		StartGame();
		Visit(Place("GearForge"));
		Assert.True(game.menuCraft.activeSelf);
		// The forge opens as craftType 0, and Cancel closes both the craft menu and the inventory.
		Assert.Equal(0, Field<int>(game, "craftType"));
		Assert.Equal("Gear Forge", game.txtCraftName[0].text);
		Input.Press("Cancel");
		Engine.Step(2);
		Assert.False(game.menuCraft.activeSelf);
		Assert.False(game.inventoryMain.activeSelf);
		NoErrors();
	}

	[Fact]
	public void APortalSetByPlanetTeleLeadsToThatBiomeAndTheShipPortalBack()
	{
		StartGame();
		game.Planets();
		// Planet 3 is chosen and set with bPlanetTele, and Cancel closes the menu; the portal then
		// leads to biome 3.
		Host.Click("3", "planet", 16);
		Engine.Step(2);
		Host.Click("bPlanetTele");
		Engine.Step(2);
		Input.Press("Cancel");
		Engine.Step(2);
		GameObject portal = Place("portal");
		Visit(portal);
		Assert.True(GameScript.inInstance);
		Assert.Equal(3, SpawnerScript.curBiome);
		Engine.Run(3);
		// The biome's portal back to the ship.
		portal.transform.position = MenuScript.player.transform.position;
		Visit(portal);
		Assert.False(GameScript.inInstance);
		Assert.Equal(99, SpawnerScript.curBiome);
		NoErrors();
	}

	[Fact]
	public void TheKilledRingaboltsCorpseStartsItsTalk()
	{
		StartGame();
		GameObject ringabolt = Place(null, game.ringaboltObj);
		// Assassinate kills Ringabolt; one step later a visit to him opens the corpse talk.
		ringabolt.SendMessage("Assassinate");
		Engine.Step();
		Visit(ringabolt);
		Assert.Equal("Ringabolt's Corpse", game.txtTalkingName[0].text);
		Assert.Equal("(Poor Ringabolt... Who could have done this?)", Panel);
		NoErrors();
	}
}
