using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : TestBase
{
	GameObject Only(string name) => Engine.ActiveObjects(name).Single();

	void WalkOnto(GameObject g)
	{
		MenuScript.player.transform.position = g.transform.position;
		Engine.Step(3);
	}

	[Fact]
	public void AnEnemyDropIsPickedUpIntoTheFirstFreeSlotAndStaysWhenTheBagIsFull()
	{
		StartGame();
		Item[] inv = Field<Item[]>(game, "inventory");
		int free = System.Array.FindIndex(inv, it => it.id == 0);
		game.SpawnDroppedItem(22, new Vector3(4, 0, 0));
		Engine.Step();
		GameObject drop = Only("i(Clone)");
		Assert.Equal("i/i22", drop.GetComponent<Renderer>().material.name);
		WalkOnto(drop);
		Assert.Equal(22, inv[free].id);
		Assert.Contains("+1 Monster Claw", Host.Show());
		Assert.False(drop);
		for (int i = 0; i < 36; i++) inv[i] = new Item(500, 1, 0, 0, 0, new int[3], new int[3]);
		MenuScript.player.transform.position = Vector3.zero;
		game.SpawnDroppedItem(22, new Vector3(-4, 0, 0));
		Engine.Step();
		drop = Only("i(Clone)");
		WalkOnto(drop);
		Assert.True(drop);
		Assert.DoesNotContain(inv.Take(36), it => it.id == 22);
		NoErrors();
	}

	[Fact]
	public void AChipFromAMysteryBoxGoesToTheCombatChips()
	{
		StartGame();
		int[] chips = Field<int[]>(game, "combatChips");
		int free = System.Array.IndexOf(chips, 0);
		// With this seed the box's roll is 4 (a chip) and the chip is 16.
		Random.Seed(14);
		game.SendMessage("MysteryBox", MenuScript.player.transform.position);
		Engine.Step(3);
		Assert.Equal(16, chips[free]);
		Assert.Empty(Engine.ActiveObjects("i(Clone)"));
		NoErrors();
	}

	[Fact]
	public void QuestOrbsFlyToThePlayerAndAddTheirExp()
	{
		StartGame();
		int exp = Field<int>(game, "playerExp");
		game.SendMessage("QuestEXP", 1);
		Engine.Run(1.5f);
		// The player walks along the row where the orbs burst out.
		for (float x = 0; x < 11; x += 0.5f) {
			MenuScript.player.transform.position = new Vector3(x, 0, 0);
			Engine.Step(2);
		}
		Engine.Run(1);
		Assert.Equal(exp + 350, Field<int>(game, "playerExp"));
		NoErrors();
	}

	/// <summary>An ore node at p, and the Droid button with the mouse over it.</summary>
	GameObject SendDroid(Vector3 p)
	{
		GameObject ore = (GameObject)Object.Instantiate(Resources.Load("node/ore"), p, Quaternion.identity);
		ore.name = "ore";
		Input.SetMouse(Camera.main.WorldToScreenPoint(p));
		Engine.Step();
		Input.Press("Droid");
		Engine.Step();
		return ore;
	}

	[Fact]
	public void AMiningDroidHitsAnOreNodeUntilItDropsItsLootAndComesBack()
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		PreviewLabs.PlayerPrefs.SetInt("042id", 1001);
		PreviewLabs.PlayerPrefs.SetInt("042q", 1);
		StartGame();
		GameObject ore = SendDroid(new Vector3(3, 4, 0));
		Engine.Run(2.5f);
		Assert.Equal("i/i1", Only("i(Clone)").GetComponent<Renderer>().material.name);
		// The node is used up; with nothing left to hit the droid comes back and can be sent again.
		Assert.False(ore);
		Engine.Run(1.5f);
		Assert.False(game.activated[0]);
		SendDroid(new Vector3(7, 4, 0));
		Assert.True(game.activated[0]);
		NoErrors();
	}
}
