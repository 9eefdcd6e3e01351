/*
 * Drives the game through the death screen, a quest NPC and the planet menu. Each fact writes
 * saved prefs, then calls StartGame, clicks named objects through Host and steps the Engine. It
 * then reads game fields by name through Field and the shown text through Host.Show. Prefs written
 * before StartGame shape the loaded character, and a seed set after it fixes the random rolls that
 * follow. Every fact ends with NoErrors.
 */
using UnityEngine;
using Xunit;

/// <summary>The death screen and its chests, quests, planets.</summary>
public class DeathQuestPlanetTests : TestBase
{
	/// <summary>
	/// A property, so each use reads the cursor item as it stands after the latest frame.
	/// </summary>
	Item Held => Field<Item>(game, "holdingItem");
	Item[] Inv => Field<Item[]>(game, "inventory");
	/// <summary>
	/// The two Engine steps after the click let the click handlers run before the next assertion
	/// reads their result.
	/// </summary>
	static void Click(string name, string tag = null, int layer = -1) { Host.Click(name, tag, layer); Engine.Step(2); }

	/// <summary>
	/// At 1 hp a 5 damage hit is always lethal; the three seconds give the death sequence time to
	/// bring up menuDeath.
	/// </summary>
	void Die()
	{
		GameScript.hp = 1;
		game.TD(5);
		Engine.Run(3);
	}

	[Fact]
	public void TheDeathScreenOpensChestsRevivesAndRetriesOrQuits()
	{
		// Character 0 gets a name for the death text and one item with id 1 in slot 3, so the
		// retry can later be seen to clear that slot.
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		PreviewLabs.PlayerPrefs.SetInt("03id", 1);
		StartGame();
		// With this seed chest 3 holds race 27 and chest 1 a score bonus.
		Random.Seed(2);
		Die();
		string screen = Host.Show();
		Assert.Contains("Tester has died.", screen);
		Assert.Contains("Score: 50", screen);
		Assert.Contains("Age: 0 Minutes.", screen);
		Assert.Contains("Level: 1", screen);
		Assert.True(game.lootChestObj[3].activeSelf);
		// Chest 3 needs a third click: after two, nothing has been unlocked yet.
		Click("p3");
		Click("p3");
		Assert.DoesNotContain("UNLOCKED", Host.Show());
		Click("p3");
		// Half a second lets the unlock banner appear before the text is read.
		Engine.Run(0.5f);
		Assert.Contains("NEW RACE UNLOCKED", Host.Show());
		// The unlocked race is saved at once under the prefs key uR27, and the opened chest is
		// hidden.
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("uR27"));
		Assert.False(game.lootChestObj[3].activeSelf);
		Click("bAccept");
		Assert.False(game.menuUnlocked.activeSelf);
		// The emptied chest is hidden: a click on it opens nothing.
		for (int i = 0; i < 3; i++) Click("p3");
		Assert.False(game.menuUnlocked.activeSelf);
		// Three clicks open chest 1. The bonus is read back from the score field and must match
		// the floating "+" text of a txtScore clone.
		for (int i = 0; i < 3; i++) Click("p1");
		int bonus = Field<int>(game, "score");
		Assert.InRange(bonus, 100, 999);
		Assert.Contains("txtScore(Clone): +" + bonus, Host.Show());
		// Revive brings the player back with 1 hp, shown against maxhp, and clears dead; a second
		// 5 damage hit then kills again, so bClone is on screen.
		game.Revive();
		Assert.Equal("1/" + GameScript.maxhp, game.txtHP[0].text);
		Assert.False(Field<bool>(game, "dead"));
		game.TD(5);
		Click("bClone");
		Engine.Run(2);
		// The run starts over.
		Assert.False(Field<bool>(game, "dead"));
		Assert.Equal(GameScript.maxhp, GameScript.hp);
		// Retrying clears saved slot 3 but keeps the 0isChar flag at 1; only the main menu path,
		// which loads scene 0, resets it to 0.
		Assert.Equal(0, PreviewLabs.PlayerPrefs.GetInt("03id"));
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("0isChar"));
		Die();
		Assert.True(game.menuDeath.activeSelf);
		Click("bMainMenu");
		Engine.Run(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PreviewLabs.PlayerPrefs.GetInt("0isChar"));
		NoErrors();
	}

	[Fact]
	public void RetryStartsTheNewRunAboardAwayFromTheOldRunsEnemies()
	{
		StartGame();
		// The player beams into biome 3 and is given three seconds to land before a bat is spawned
		// two units to the right.
		game.TeleportPlayer(3);
		Engine.Run(3);
		Network.Instantiate(Resources.Load("e/bat"), MenuScript.player.transform.position + new Vector3(2, 0, 0), Quaternion.identity, 0);
		Die();
		Click("bClone");
		Engine.Run(2);
		Assert.True(Field<bool>(game, "inShip"));
		Assert.False(GameScript.inInstance);
		// After the retry the player is aboard the ship near x 0, outside any instance, and the
		// old bat is gone.
		Assert.InRange(MenuScript.player.transform.position.x, -1, 1);
		Assert.Empty(Engine.ActiveObjects("bat(Clone)"));
		// Starting at 1 hp, five seconds aboard add exactly one point.
		GameScript.hp = 1;
		Engine.Run(5);
		Assert.Equal(2, GameScript.hp);
		// Item 22 is dropped four units away; one step lets the drop exist before the player is
		// moved onto it, and three more let the pickup trigger run.
		game.SpawnDroppedItem(22, MenuScript.player.transform.position + new Vector3(4, 0, 0));
		Engine.Step();
		MenuScript.player.transform.position = Engine.ActiveObjects("i(Clone)")[0].transform.position;
		Engine.Step(3);
		Assert.Contains(Inv, it => it.id == 22);
		NoErrors();
	}

	[Fact]
	public void TheQuestNPCTakesTheAskedItemsAndPaysOrbsAndTheReward()
	{
		StartGame();
		Quest q = GameScript.quest[0];
		// The NPC is built by hand: the name lets Host.Click find it, and layer 13 with a trigger
		// collider lets the player's overlap register.
		GameObject npc = new GameObject("NPCQuest");
		npc.transform.position = new Vector3(5, 0, 0);
		npc.layer = 13;
		npc.AddComponent<BoxCollider>().isTrigger = true;
		// The exclamation mark is hidden while the quest is open, shown once the items are in, and
		// hidden again after the reward is taken.
		GameObject mark = npc.AddComponent<QuestNPC>().exclamation;
		// Slot 5 holds exactly the asked number of the asked item.
		Inv[5] = new Item(q.thingID, q.numberOf, 0, 0, 0, new int[3], new int[3]);
		MenuScript.player.transform.position = npc.transform.position;
		Engine.Run(3);
		Assert.False(mark.activeSelf);
		Click("NPCQuest");
		Assert.True(game.menuQuest.activeSelf);
		Assert.Equal("i/i" + q.thingID, game.questObj[0].GetComponent<Renderer>().material.name);
		// Hovering quest slot 0 (tag quest, layer 16) fills hoverItem with the "Bring" text.
		Host.Point("0", "quest", 16);
		Engine.Step(2);
		Assert.Contains("Bring " + q.numberOf + " ", game.hoverItem.GetComponent<TextMesh>().text);
		// The stack is taken from slot 5 and put on quest slot 0; numberOf2 then equals numberOf
		// and the cursor is empty.
		Click("5", null, 16);
		Click("0", "quest", 16);
		Assert.Equal(q.numberOf, q.numberOf2);
		Assert.Equal(0, Held.id);
		Engine.Run(1);
		Assert.True(mark.activeSelf);
		// A click on the filled quest puts item 52 in quantity rewardQ on the cursor, and exp6
		// clones appear within two seconds.
		Click("0", "quest", 16);
		Assert.Equal(52, Held.id);
		Assert.Equal(q.rewardQ, Held.q);
		Engine.Run(2);
		Assert.NotEmpty(Engine.ActiveObjects("exp6(Clone)"));
		Assert.False(mark.activeSelf);
		NoErrors();
	}

	[Fact]
	public void ATicketPlanetSpendsAUseAndTheChallengeRisesToMax()
	{
		// Two portal uses for planet 8 are saved before the start, so the planet panel shows them.
		PreviewLabs.PlayerPrefs.SetInt("portalUses8", 2);
		StartGame();
		// GetCredits counts item 52, so 31000 is the purse that the challenge raises spend down to
		// 1000.
		Inv[5] = new Item(52, 31000, 0, 0, 0, new int[3], new int[3]);
		game.Planets();
		Click("8", "planet", 16);
		string screen = Host.Show();
		Assert.Contains("txtPlanetName: Mech City", screen);
		Assert.Contains("txtHostile: Hostile Lv.9", screen);
		Assert.Contains("txtPortalUses: Portal Uses: 2", screen);
		// Teleporting spends one use, writes it back to portalUses8 and sets nextBiome to 8.
		Click("bPlanetTele");
		Assert.Equal("Portal Uses: 1", game.txtPortalUses[0].text);
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("portalUses8"));
		Assert.Equal(8, game.nextBiome);
		Click("bChallenge");
		Assert.Equal("Challenge Lv.2", game.txtChallengeLevel[0].text);
		Assert.Equal("10000", game.txtChallengeCost[0].text);
		// Past level 3 the label reads MAX and challengeLevel stays at 3.
		Click("bChallenge");
		Click("bChallenge");
		Click("bChallenge");
		Assert.Equal("Challenge Lv.MAX", game.txtChallengeLevel[0].text);
		Assert.Equal(3, GameScript.challengeLevel);
		Assert.Equal(1000, game.GetCredits());
		NoErrors();
	}
}
