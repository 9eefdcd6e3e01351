/*
 * Covers beam-in events, the treaty trap, relic and chalice pickups, Atalanta's eye, Ringabolt,
 * droids and a story choice. Each fact sets prefs, statics and seeds, then steps the Engine and
 * reads the talk panel, the screen text, materials and game fields. StartAs must run before
 * StartGame: it names character 0 "Tester" and writes the given int prefs, which the start then
 * loads. Put places plain instances with Object.Instantiate, and Walk moves the player onto a spot
 * and steps three frames so triggers fire.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EventDroidStoryTests : TestBase
{
	/// <summary>
	/// The talk text shown in menuTalking, read fresh on each use.
	/// </summary>
	string Panel => game.menuTalking.GetComponent<MenuTalking>().txtTalking.text;
	Item[] inv => Field<Item[]>(game, "inventory");
	static int Count(string name) => Engine.ActiveObjects(name).Count;
	static GameObject Put(string path, Vector3 at) => (GameObject)Object.Instantiate(Resources.Load(path), at, Quaternion.identity);

	static void Walk(Vector3 to)
	{
		MenuScript.player.transform.position = to;
		Engine.Step(3);
	}

	/// <summary>
	/// With no arguments only the name is written.
	/// </summary>
	static void StartAs(params (string key, int value)[] keys)
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		foreach ((string key, int value) in keys) PreviewLabs.PlayerPrefs.SetInt(key, value);
	}

	[Fact]
	public void BeamingInCanBringPiratesAfterAWarningAndTheHivemindComesOnItsThirdSign()
	{
		StartAs();
		StartGame();
		// Biome 1 is set before the teleport, so the beam-in event rolls for that biome.
		SpawnerScript.curBiome = 1;
		// With this seed the server's roll on beaming in is the space pirates.
		Random.Seed(45);
		game.TeleportPlayer(1);
		// After 8 seconds only the warning shows and no pirates exist; 20 more seconds bring the
		// pirate line and three pirates.
		Engine.Run(8);
		Assert.Equal("Hey Tester, something doesn't feel right...", Panel);
		Assert.Equal(0, Count("pirate(Clone)"));
		Engine.Run(20);
		Assert.Equal("Space Pirates! They've come to steal your loot!!!", Panel);
		Assert.Equal(3, Count("pirate(Clone)"));
		// Sends Hivemind once per frame until a hivemind clone appears, however many sends that
		// takes.
		while (Count("hivemind(Clone)") == 0) {
			game.SendMessage("Hivemind");
			Engine.Step();
		}
		Engine.Run(1);
		Assert.Equal("Oh no, it's a Hivemind! RUN TO THE PORTALS!!!", Panel);
		// The music box switches to the Au/final clip.
		Assert.Equal("Au/final", game.musicbox.GetComponent<AudioSource>().clip.name);
		NoErrors();
	}

	[Fact]
	public void TheTreatyTrapsAndDropsTheTreatyTheRelicIsSavedAndTheChaliceGivesGearExp()
	{
		StartAs();
		StartGame();
		// The Treaty message to the player spawns exactly one treaty clone by the next step.
		MenuScript.player.SendMessage("Treaty");
		Engine.Step();
		GameObject treaty = Engine.ActiveObjects("treaty(Clone)").Single();
		Walk(treaty.transform.position);
		Engine.Run(1);
		Assert.Equal("RUN!!! THE SPACE PIRATES SET A TRAP!!!", Panel);
		// Walking onto it opens the treaty and starts the trap line.
		Assert.Equal("mat/treatyOpen", treaty.transform.Find("b").GetComponent<Renderer>().material.name);
		// Seven seconds later there are ten pirates, the treaty is gone and item 43 is in the
		// inventory.
		Engine.Run(7);
		Assert.Equal(10, Count("pirate(Clone)"));
		Assert.False(treaty);
		Assert.Contains(inv, it => it.id == 43);

		SpawnerScript.curBiome = 2;
		// In biome 2 the relic pickup saves planetRelics2 as 1, and the relic is gone five seconds
		// later.
		GameObject relic = Put("obj/relic", new Vector3(6, 0, 0));
		Walk(relic.transform.position);
		Assert.Contains("Relic!", Host.Show());
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("planetRelics2"));
		Engine.Run(5);
		Assert.False(relic);

		// 100 from melee hits and 15 a biome level; after 2.5 s the chalice is on the helm.
		GameScript.cadetValue = 100;
		// With curBiome still 2, 100 plus 2 × 15 gives the 130 that reaches the helm in slot 38.
		GameObject chalice = Put("obj/chalice", new Vector3(-6, 0, 0));
		Engine.Run(2.5f);
		Assert.Contains("+130 HELM EXP", Host.Show());
		Walk(chalice.transform.position);
		Assert.Equal(130, inv[38].exp);
		Assert.Contains("txtGear(Clone): HELM EXP", Host.Show());
		// The gear text shows, and no txtValue text.
		Assert.DoesNotContain("txtValue", Host.Show());
		NoErrors();
	}

	[Fact]
	public void AtalantasEyeBoostsAShotThatWakesTheBabyAndRingaboltFacesThePlayer()
	{
		StartAs();
		StartGame();
		// Staff 400 is equipped, chip 11 goes in the first chip slot, and 50 mana pays for the
		// skill.
		GameScript.equippedIDs[0] = 400;
		Field<int[]>(game, "combatChips")[0] = 11;
		GameScript.mana = 50;
		Input.Press("CombatMode");
		Engine.Run(0.5f);
		// With the cursor over world point (5, 0, 0), the eye is placed exactly there.
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(5, 0, 0)));
		Input.Press("UseItem1");
		Engine.Step(2);
		GameObject eye = Engine.ActiveObjects("eye(Clone)").Single();
		Assert.Equal(new Vector3(5, 0, 0), eye.transform.position);
		// The baby stands 3 units past the eye, in the shot's path.
		GameObject baby = Put("obj/babyStand", new Vector3(8, 0, 0));
		Input.Click(0);
		Engine.Step(2);
		Projectile shot = Engine.ActiveObjects("shot400(Clone)").Single().GetComponent<Projectile>();
		// The damage is read right after firing. Once the shot has passed the eye, it has grown by
		// exactly the eye's dmg.
		int damage = Field<int>(shot, "damage");
		Engine.Run(0.3f);
		Assert.Equal(damage + Field<int>(eye.GetComponent<AtalantaEye>(), "dmg"), Field<int>(shot, "damage"));
		Assert.Equal("mat/babyMad", baby.GetComponent<BabyStand>().baby.GetComponent<Renderer>().material.name);
		Assert.Equal("shake", Camera.main.GetComponent<Animation>().playing);
		// Four seconds after the baby wakes there is one moloch, and the baby is moved to z -500.
		Engine.Run(4);
		Assert.Equal(1, Count("moloch(Clone)"));
		Assert.Equal(-500, baby.transform.position.z);

		// Ringabolt stands in the ship, not under the camera.
		Transform ringabolt = game.ringaboltObj.transform;
		ringabolt.parent = null;
		Walk(ringabolt.position + new Vector3(3, 0, 0));
		// With the player on its right Ringabolt faces yaw 180, and on its left yaw 0, compared to
		// one decimal place.
		Assert.Equal(180, ringabolt.GetComponent<npcTurnScript>().e.rotation.eulerAngles.y, 1);
		Walk(ringabolt.position - new Vector3(3, 0, 0));
		Assert.Equal(0, ringabolt.GetComponent<npcTurnScript>().e.rotation.eulerAngles.y, 1);
		NoErrors();
	}

	[Fact]
	public void EquippedDroidsShowFollowAndShootAndShipDroidsLevelUpAndGather()
	{
		// Saved slot 42 holds item 1030 and slot 0 holds 5000 of item 52, the credits that pay the
		// ship droid upgrade.
		StartAs(("042id", 1030), ("042q", 1), ("00id", 52), ("00q", 5000));
		StartGame();
		DroidManager dm = MenuScript.player.transform.Find("DM").GetComponent<DroidManager>();
		Assert.True(dm.droid[0].activeSelf);
		Assert.False(dm.droid[1].activeSelf);
		// Only droid 0 is shown, with the d30h head for item 1030.
		Assert.Equal("droid/d30h", dm.droidHead[0].GetComponent<Renderer>().material.name);
		MenuScript.player.transform.position = new Vector3(30, 0, 0);
		Engine.Run(4);
		// After the player jumps to x 30, four seconds bring the droid within 6 units.
		Assert.True(Vector3.Distance(dm.droid[0].transform.position, MenuScript.player.transform.position) < 6);

		GameObject roach = Put("e/roach", new Vector3(38, 2, 0));
		Input.SetMouse(Camera.main.WorldToScreenPoint(roach.transform.position));
		Input.Press("CombatMode");
		Engine.Run(1.2f);
		// The roach sits at the cursor; after 1.2 s in combat mode the droid's shots have brought
		// it to 35 hp.
		Assert.Equal(35, roach.GetComponent<Roach>().hp);
		Input.Press("CombatMode");
		Engine.Run(0.5f);

		// Clicking ship droid slot 0 (tag sd) raises it to level 2, spending all 5000 credits; the
		// next level is shown at 7500.
		game.Gather();
		Engine.Step(2);
		Host.Click("0", "sd", 16);
		Engine.Step(2);
		Assert.Equal(2, GameScript.shipDroid[0]);
		Assert.Equal(0, game.GetCredits());
		Assert.Contains("Ship Droid Lv.2\nUpgrade: 7500 Credits", Host.Show());
		// A tile2107 yields one gathered item at once and a second, id 51, within 13 seconds.
		Put("tile2107", Vector3.zero);
		Engine.Step();
		Item[] gather = Field<Item[]>(game, "gatherStorage");
		Assert.Equal(1, gather[0].q);
		Engine.Run(13);
		Assert.Equal(51, gather[0].id);
		Assert.Equal(2, gather[0].q);
		NoErrors();
	}

	[Fact]
	public void TheStageEightTalkOpensTheStoryAndTheChoiceIsSavedAdvancedAndRewarded()
	{
		// Quest stage 8 is saved, so talking to Atlas leads into the story choice.
		StartAs(("0aq", 8));
		StartGame();
		game.NPCAtlas();
		// Three talk clicks, with two seconds between them, play the talk to its end.
		for (int i = 0; i < 3; i++) {
			Engine.Run(2);
			Host.Click("talking");
			Engine.Step(2);
		}
		Engine.Run(1);
		Assert.True(game.menuStory.activeSelf);
		Assert.Equal("Give me the MEGA WEAPON. I'll take on the Destroyer myself.", game.txtChoice0[0].text);
		Host.Click("bChoice0");
		Engine.Run(2);
		Assert.False(game.menuStory.activeSelf);
		// Choice 0 is saved as 1, the stage moves to 9, item 496 is given and the next talk line
		// is shown.
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("0choice"));
		Assert.Equal(9, PreviewLabs.PlayerPrefs.GetInt("0aq"));
		Assert.Equal("Galactic Cadet Lv.9", game.txtAllegiance[0].text);
		Assert.Contains(inv, it => it.id == 496);
		Assert.Equal("You better hurry up. The Destroyer is about to swallow\nMech City's planet core.", Panel);
		NoErrors();
	}
}
