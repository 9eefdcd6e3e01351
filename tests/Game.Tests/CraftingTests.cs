/*
 * Exercises crafting stations, converters, gear mods, hotbar item use and combat mode through
 * simulated clicks on named UI objects. The helper properties read the game's fields again through
 * Field on every access, so the tests always see the current arrays and held item. CraftAt seeds a
 * fresh game's first three bag slots, opens a station with a message to the main camera, and moves
 * the items across. Slot clicks use layer 16, with a tag that picks either the bag (Untagged) or
 * the station's own grid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Crafting, converters, gear mods, item use, combat mode.</summary>
public class CraftingTests : TestBase
{
	Item[] inv => Field<Item[]>(game, "inventory");
	Item[] craft => Field<Item[]>(game, "craft");
	Item held => Field<Item>(game, "holdingItem");
	static Item It(int id, int q = 1) => new Item(id, q, 0, 0, 0, new int[3], new int[3]);
	static string Mat(GameObject g) => g.GetComponent<Renderer>().material.name;

	void Click(string name, string tag = null, int layer = -1) { Host.Click(name, tag, layer); Engine.Step(2); }

	/// <summary>Opens the station, moves bag slots 0-2 into its grid and presses Craft until slot 3 holds the result.</summary>
	void CraftAt(string station, string tag, string button, params int[] ids)
	{
		StartGame();
		for (int i = 0; i < 3; i++) inv[i] = It(ids[i]);
		inv[0].exp = 99999999;
		Camera.main.SendMessage(station);
		Engine.Step(2);
		for (int i = 0; i < 3; i++) {
			// An id of 0 leaves that grid cell empty. Otherwise the first click lifts the item
			// from the bag and the second drops it into the station cell with the same index.
			if (ids[i] == 0) continue;
			Click("" + i, "Untagged", 16);
			Click("" + i, tag, 16);
		}
		// Craft is pressed at most 12 times, stopping as soon as output cell 3 holds something.
		for (int i = 0; i < 12 && craft[3].id == 0; i++) Click(button);
	}

	[Fact]
	public void TheGearForgeCraftsAndTheRecipeBookShowsAndQuickCraftsIt()
	{
		CraftAt("GearForge", "craft", "bCraft", 101, 111, 121);
		Assert.Equal(300, craft[3].id);
		Assert.Equal("i/i300", Mat(game.craftIcon[3]));
		Assert.True(game.recipeVictory.activeSelf);
		Click("bRecipe");
		Assert.True(game.menuRecipe.activeSelf);
		Assert.False(game.recipeLock[0].activeSelf);
		Assert.True(game.recipeLock[1].activeSelf);
		Click("bRecDown");
		Assert.True(game.recipeLock[0].activeSelf);
		Click("bRecUp");
		Assert.False(game.recipeLock[0].activeSelf);
		inv[0] = It(101); inv[1] = It(111); inv[2] = It(121);
		Click("0", "recipe", 16);
		Assert.Equal(300, held.id);
		Assert.Equal(0, inv[0].id);
		NoErrors();
	}

	[Theory]
	[InlineData("Alchemy", "alchemy", "bCraftAlch", 11, 21, 31, 60)]
	[InlineData("UltimateForge", "craft", "bCraft", 300, 0, 89, 312)]
	[InlineData("CreationForge", "craft", "bCraft", 104, 114, 124, -1)]
	public void TheOtherStationsCraftTheirRecipes(string station, string tag, string button, int a, int b, int c, int result)
	{
		CraftAt(station, tag, button, a, b, c);
		Assert.NotEqual(0, craft[3].id);
		// A result of -1 accepts any non-empty output, so only the icon's match with the produced
		// id is checked.
		if (result > 0) Assert.Equal(result, craft[3].id);
		Assert.Equal("i/i" + craft[3].id, Mat(game.craftIcon[3]));
		// Input cell 0 must be used up by the craft.
		Assert.Equal(0, craft[0].id);
		NoErrors();
	}

	[Fact]
	public void TheConvertersMakeEmblemsCreditsAndPrisms()
	{
		StartGame();
		inv[0] = It(11, 25); inv[1] = It(150, 4); inv[2] = It(86, 10);
		Camera.main.SendMessage("EmblemForge");
		Click("bEmblem");
		Click("0", "Untagged", 16);
		// 25 of item 11 become 2 of item 111 with 5 left over, so each emblem takes 10.
		Assert.Equal((111, 2, 5), (held.id, held.q, inv[0].q));
		Assert.Equal("i/i111", Mat(game.holdingItemIcon));
		Input.Press("Cancel"); Engine.Step(2);
		Camera.main.SendMessage("Trash");
		Click("bTrasher");
		Click("1", "Untagged", 16);
		// 4 of item 150 turn into 60 of item 52 in the same slot, 15 each, and the slot's count
		// label follows.
		Assert.Equal((52, 60), (inv[1].id, inv[1].q));
		Assert.Equal("60", game.txtQ[1].text);
		Input.Press("Cancel"); Engine.Step(2);
		Camera.main.SendMessage("Prism");
		Click("bPrism");
		Click("2", "Untagged", 16);
		// 10 of item 86 become a single 89 in hand and leave the slot empty.
		Assert.Equal((89, 1, 0), (held.id, held.q, inv[2].id));
		NoErrors();
	}

	[Fact]
	public void AModRaisesAGearAspectToLevelFive()
	{
		StartGame();
		inv[0] = It(400); inv[1] = It(205, 7);
		Camera.main.SendMessage("NPCGearMod");
		Click("0", "Untagged", 16);
		Click("0", "mod", 16);
		Click("1", "Untagged", 16);
		// Six presses, yet the level tops out at 5: the held stack drops from 7 to 2, so the sixth
		// press uses nothing.
		for (int i = 0; i < 6; i++) Click("bAddMod0");
		Item gear = Field<Item[]>(game, "modSlot")[0];
		Assert.Equal((400, 205, 5), (gear.id, gear.aspect[0], gear.aspectLvl[0]));
		Assert.Equal(2, held.q);
		Assert.Equal("i/i205", Mat(game.modObj[0]));
		Assert.EndsWith(" 5", game.txtMods[0].text);
		NoErrors();
	}

	[Fact]
	public void HotbarItemsRestoreAddPortalUsesDropAPrizeAndLaunch()
	{
		StartGame();
		int[] ids = { 60, 61, 62, 44, 54, 47 };
		// Each of the six hotbar items starts at 2, and the final check expects each to have been
		// used exactly once.
		for (int i = 0; i < 6; i++) inv[i] = It(ids[i], 2);
		GameScript.hp = 1; GameScript.mana = 0;
		string shown = "";
		for (int i = 0; i < 6; i++) {
			Input.Press("UseItem" + (i + 1));
			Engine.Run(0.6f);
			shown += Host.Show();
			// The sixth item's launch is checked mid-run, while the player is still rising.
			if (i == 5) Assert.True(MenuScript.player.GetComponent<Rigidbody>().velocity.y > 0);
			Engine.Run(0.2f);
		}
		Assert.Equal(3, GameScript.hp);
		Assert.True(GameScript.mana >= 5);
		foreach (string n in new[] { "+2", "+5", "+10" }) Assert.Contains("txtNum(Clone): " + n, shown);
		Assert.Equal(3, PreviewLabs.PlayerPrefs.GetInt("portalUses12"));
		Assert.Contains("txtGet(Clone): +", shown);
		Assert.All(inv.Take(6), it => Assert.Equal(1, it.q));
		NoErrors();
	}

	[Fact]
	public void CombatModeUsesTheChipPlacedInTheBarForMana()
	{
		StartGame();
		inv[36] = It(400);
		Field<int[]>(game, "combatChips")[10] = 1;
		GameScript.mana = 6;
		Input.Press("Inventory"); Engine.Step(2);
		Click("10", "combat", 16);
		// Chip id 1, put in combat inventory cell 10, is moved into bar cell 0 by these two
		// clicks.
		Click("0", "combat", 16);
		Assert.Equal("cc/cc1", Mat(game.combatChipObj[0]));
		Input.Press("Cancel"); Engine.Step(2);
		Input.Press("CombatMode"); Engine.Run(0.5f);
		Assert.True(GameScript.combatMode);
		Assert.True(game.blackBar[0].activeSelf && game.skillBar.activeSelf);
		Assert.Equal("combat", MenuScript.playerAppearance.GetComponent<Animation>().playing);
		Input.Press("UseItem1"); Engine.Step(2);
		// Using the bar's chip costs 5 of the 6 mana and names the skill.
		Assert.Equal(1, GameScript.mana);
		Assert.Contains("txtSkill(Clone): Swiftness", Host.Show());
		Engine.Run(0.5f);
		Input.Press("CombatMode"); Engine.Run(0.5f);
		Assert.False(GameScript.combatMode);
		Assert.Equal("normal", MenuScript.playerAppearance.GetComponent<Animation>().playing);
		// After leaving combat mode, a right click must enter it again.
		Input.Click(1); Engine.Run(0.5f);
		Assert.True(GameScript.combatMode);
		NoErrors();
	}
}
