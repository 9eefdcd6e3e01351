/*
 * Plays the character through movement, hazards, death, shields, beaming, items and combat chips.
 * Each fact presses named input buttons, sets base stats and hp or mana, and runs the Engine for
 * set times. Combat equips a weapon in slot 36 and as the first equipped id before entering combat
 * mode, and Skill fires the chip placed in chip slot 0. Roach gives an enemy to hit and Swing
 * measures one hit; HealthFor and ManaFor raise the maxima before setting the current value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : TestBase
{
	static GameObject Player => MenuScript.player;
	static PlayerScript Ps => Player.GetComponent<PlayerScript>();

	static void Press(string button, float seconds = 0.1f) { Input.Press(button); Engine.Run(seconds); }

	/// <summary>
	/// Overwrites the slot with one of the item.
	/// </summary>
	void Give(int slot, int id) => Field<Item[]>(game, "inventory")[slot] = new Item(id, 1, 0, 0, 0, new int[3], new int[3]);

	/// <summary>Equips the weapon and enters combat mode with the CombatMode button.</summary>
	void Combat(int weapon)
	{
		Give(36, weapon);
		GameScript.equippedIDs[0] = weapon;
		// Half a second lets combat mode switch on before it is asserted.
		Press("CombatMode", 0.5f);
		Assert.True(GameScript.combatMode);
	}

	/// <summary>Puts the chip in hotbar slot 1 and presses UseItem1.</summary>
	void Skill(int id, float seconds = 0.3f)
	{
		Field<int[]>(game, "combatChips")[0] = id;
		Press("UseItem1", seconds);
	}

	/// <summary>
	/// The trigger collider at the player's spot lets the touch register on the next frames.
	/// </summary>
	static GameObject Hazard(int damage, int poison)
	{
		GameObject h = new GameObject("hazard");
		h.AddComponent<HazardScript>().damage = damage;
		h.GetComponent<HazardScript>().isPoison = poison;
		h.AddComponent<BoxCollider>().isTrigger = true;
		h.transform.position = Player.transform.position;
		return h;
	}

	/// <summary>
	/// Spawned 50 units up, out of reach until Swing moves it.
	/// </summary>
	static EnemyScript Roach() => ((GameObject)Network.Instantiate(Resources.Load("e/roach"), new Vector3(0, 50, 0), Quaternion.identity, 0)).GetComponent<EnemyScript>();

	/// <summary>Places the enemy in front of the player, clicks, and returns the hp the swing took.</summary>
	static int Swing(EnemyScript enemy)
	{
		// The enemy is put 1.8 units to the right with zero velocity, so it is still there when
		// the swing lands; the result is its hp before minus after.
		enemy.transform.position = Player.transform.position + new Vector3(1.8f, 0, 0);
		enemy.GetComponent<Rigidbody>().velocity = Vector3.zero;
		int hp = enemy.hp;
		Input.Click(0);
		Engine.Run(0.5f);
		return hp - enemy.hp;
	}

	void Stat(int stat, int value) => Field<int[]>(game, "playerBaseStat")[stat] = value;

	/// <summary>VIT 400 makes 100 max HP (the cap); then hp is set.</summary>
	void HealthFor(int hp) { Stat(0, 400); game.UpdateHP(); GameScript.hp = hp; }

	/// <summary>MAG 97 makes 100 max mana (the cap); then mana is set.</summary>
	void ManaFor(int mana) { Stat(4, 97); game.UpdateMana(); GameScript.mana = mana; }

	[Fact]
	public void WalksJumpsLandsAndSwingsTheSwordThroughAttackCube()
	{
		StartGame();
		// Ground on layer 11, 200 units wide, sits 1.5 below the player for walking and landing.
		GameObject ground = new GameObject("ground") { layer = 11 };
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 1);
		ground.transform.position = Player.transform.position - new Vector3(0, 1.5f, 0);
		float x = Player.transform.position.x, y = Player.transform.position.y;
		// One second held right moves more than 8 units; a jump then rises more than 5 in 0.5 s
		// and lands within 0.7 s, between 0.6 below and 0.2 above the start height.
		Input.Hold("Horizontal+", true);
		Engine.Run(1);
		Input.Hold("Horizontal+", false);
		Assert.True(Player.transform.position.x > x + 8);
		Assert.True(PlayerScript.grounded);
		Press("Jump", 0.5f);
		Assert.True(Player.transform.position.y > y + 5);
		Assert.False(PlayerScript.grounded);
		Engine.Run(0.7f);
		Assert.True(PlayerScript.grounded);
		Assert.InRange(Player.transform.position.y, y - 0.6f, y + 0.2f);

		Combat(300);
		EnemyScript roach = Roach();
		Assert.True(Swing(roach) > 0);
		// ExitCM3 leaves combat mode and hides the skill bar.
		game.ExitCM3();
		Assert.False(game.skillBar.activeSelf);
		NoErrors();
	}

	[Fact]
	public void HazardHurtsKnocksBackAndPoisonsUntilTheCure()
	{
		StartGame();
		HealthFor(50);
		GameScript.challengeLevel = 2;
		float x = Player.transform.position.x;
		// Offset 0.3 to the right, so the knockback pushes the player more than 0.5 to the left.
		Hazard(10, 30).transform.position += new Vector3(0.3f, 0, 0);
		Engine.Run(0.1f);
		// At challenge level 2 the 10 damage touch costs 22: 50 − 10 − 12 = 28, and one second of
		// poison brings it to 27.
		Assert.Equal(50 - 10 - 12, GameScript.hp);
		Assert.True(Player.transform.position.x < x - 0.5f);
		Assert.Equal(30, game.poison);
		Assert.True(Ps.poisonObj.activeSelf);
		Engine.Run(1);
		Assert.Equal(27, GameScript.hp);
		// Item 64 in slot 0 clears the poison and hides its effect without changing hp.
		Give(0, 64);
		Press("UseItem1", 1.5f);
		Assert.Equal(0, game.poison);
		Assert.False(Ps.poisonObj.activeSelf);
		Assert.Equal(27, GameScript.hp);
		NoErrors();
	}

	[Fact]
	public void TheHitThatTakesTheLastHpKillsOnce()
	{
		StartGame();
		HealthFor(1);
		Hazard(5, 0);
		Engine.Run(0.1f);
		// A second hit on the dead player must not count another death: deathCounter stays 1.
		Ps.SendMessage("TD", 5);
		Engine.Run(0.1f);
		Assert.True(Field<bool>(game, "dead"));
		Assert.Equal(1, Field<int>(game, "deathCounter"));
		NoErrors();
	}

	[Fact]
	public void BubbleTakesPartOfTheNextHitAndTheWardHealsUpToTheMaximum()
	{
		StartGame();
		HealthFor(50);
		GameObject bubble = (GameObject)Object.Instantiate(Resources.Load("spec/bubble"), Player.transform.position, Quaternion.identity);
		// The 40 shield takes all but 5 of the 15 damage hit, so hp goes from 50 to 45 and the
		// bubble is gone.
		bubble.SendMessage("Set", 40);
		Engine.Run(0.1f);
		Assert.True(Ps.bubbleShield.activeSelf);
		Hazard(15, 0);
		Engine.Run(0.1f);
		Assert.Equal(45, GameScript.hp);
		Assert.False(Ps.bubbleShield.activeSelf);
		// 98 plus the ward's 5 stops at the maximum of 100.
		GameScript.hp = 98;
		GameObject ward = (GameObject)Object.Instantiate(Resources.Load("spec/ward"), Player.transform.position, Quaternion.identity);
		ward.SendMessage("Set", 5);
		Engine.Run(0.1f);
		Assert.Equal(100, GameScript.hp);
		NoErrors();
	}

	[Fact]
	public void TeleportToTheShipBeamsInAndEscapeWaitsForTheBeamEnd()
	{
		StartGame();
		Player.GetComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
		// The beam to the ship zeroes the velocity within 0.1 s.
		game.TeleportPlayer(99);
		Engine.Run(0.1f);
		Assert.Equal(Vector3.zero, Player.GetComponent<Rigidbody>().velocity);
		Engine.Run(1.5f);
		Assert.True(PlayerScript.beaming && PlayerScript.beamed);
		// Cancel is ignored while beaming; one second after the beam ends it pauses.
		Press("Cancel");
		Assert.False(Field<bool>(game, "pausing"));
		Engine.Run(1);
		Assert.False(PlayerScript.beaming || PlayerScript.beamed);
		Press("Cancel");
		Assert.True(Field<bool>(game, "pausing"));
		NoErrors();
	}

	[Fact]
	public void AHealthPackShowsTheFloatingHealNumber()
	{
		StartGame();
		HealthFor(50);
		Give(0, 65);
		// Item 65 heals 5, taking 50 to 55, and a txtNum clone shows "+5".
		Press("UseItem1", 0.6f);
		Assert.Equal(55, GameScript.hp);
		Assert.Equal("+5", Engine.ActiveObjects("txtNum(Clone)").Single().GetComponent<TextMesh>().text);
		NoErrors();
	}

	[Fact]
	public void EveryCombatChipReachesItsReceiver()
	{
		StartGame();
		Combat(400);
		// Mana is refilled to 100 before each chip, so each one must spend some; 25 seconds at the
		// end let every effect run out.
		foreach (int id in new[] { 1, 8, 9, 10, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 38 }) {
			ManaFor(100);
			Skill(id);
			Assert.True(GameScript.mana < 100, "chip " + id);
		}
		Engine.Run(25);
		NoErrors();
	}

	[Fact]
	public void BerserkDoublesTheSwordHitFor15Seconds()
	{
		// The seed is set before the start, so the swings are repeatable and the doubled hit
		// matches exactly.
		Random.Seed(2);
		StartGame();
		Stat(1, 4);
		Combat(300);
		EnemyScript roach = Roach();
		// 1000 hp keeps the roach alive through all three swings.
		roach.hp = 1000;
		int hit = Swing(roach);
		ManaFor(100);
		Skill(18);
		Assert.Equal(2 * hit, Swing(roach));
		Engine.Run(15);
		Assert.Equal(hit, Swing(roach));
		NoErrors();
	}

	[Fact]
	public void SwiftnessEnhancedMindAndWardLastTheirTime()
	{
		StartGame();
		Combat(300);
		HealthFor(50);
		Stat(5, 20);
		ManaFor(100);
		Skill(1);
		Skill(25);
		Skill(16);
		// Right after the three chips, spd reads 16 and hp has already risen from 50 to 51.
		Assert.Equal(16, Field<int>(Ps, "spd"));
		Assert.Equal(51, GameScript.hp);
		// Mana is counted from 0 from here on.
		GameScript.mana = 0;
		int mana = 0;
		Engine.Run(3);
		// 1 a second from the ward (FTH 20: 4 s), perhaps 1 from the regeneration.
		Assert.InRange(GameScript.hp, 54, 55);
		Engine.Run(7);
		// 2 a second from Enhanced Mind, 1 every 2 s from the regeneration.
		Assert.InRange(GameScript.mana - mana, 24, 26);
		Engine.Run(11);
		// 21 seconds later spd is back to 9, and after 20 more the mana gained reaches 89 to 91.
		Assert.Equal(9, Field<int>(Ps, "spd"));
		Engine.Run(20);
		Assert.InRange(GameScript.mana - mana, 89, 91);
		NoErrors();
	}

	[Fact]
	public void ABlazeFireballHitsTheEnemyAtTheCursor()
	{
		StartGame();
		Combat(300);
		EnemyScript roach = Roach();
		roach.hp = 1000;
		// The roach sits 10 units right, under the cursor; 0.6 s after chip 14 it has lost exactly
		// GetFinalStat(4).
		roach.transform.position = Player.transform.position + new Vector3(10, 0, 0);
		Input.SetMouse(Camera.main.WorldToScreenPoint(roach.transform.position));
		ManaFor(100);
		Skill(14, 0.6f);
		Assert.Equal(1000 - game.GetFinalStat(4), roach.hp);
		NoErrors();
	}

	[Fact]
	public void AStaffShotFliesToTheMouseHitsTheEnemyAndIsGoneAfterItsTime()
	{
		StartGame();
		Stat(4, 20);
		Combat(550);
		EnemyScript roach = Roach();
		roach.hp = 1000;
		// The roach sits 8 right and 6 up, under the cursor; after one second the shot has taken
		// exactly GetFinalStat(4), and the shot is gone 3.2 s later.
		roach.transform.position = Player.transform.position + new Vector3(8, 6, 0);
		Input.SetMouse(Camera.main.WorldToScreenPoint(roach.transform.position));
		Input.Click(0);
		Engine.Run(1);
		Assert.Equal(1000 - game.GetFinalStat(4), roach.hp);
		Assert.Single(Engine.ActiveObjects("shot550(Clone)"));
		Engine.Run(3.2f);
		Assert.Empty(Engine.ActiveObjects("shot550(Clone)"));
		NoErrors();
	}
}
