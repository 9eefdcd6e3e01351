/*
 * Spawns enemy prefabs with Network.Instantiate near the player and steps the Engine to check
 * their aim, movement, attacks, damage, drops and boss outcomes. Damage is sent as
 * SendMessage("TD", float[]) with the amount first. The second value is either the x of the hit's
 * source, which sets the knockback direction, or -100, which turns knockback off. Count and
 * Engine.ActiveObjects find live clones by name. The loops step frame by frame up to a cap until
 * the awaited clone or mode shows up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : TestBase
{
	/// <summary>
	/// Instantiate returns an Object, hence the cast to GameObject.
	/// </summary>
	static GameObject Spawn(string path, Vector3 pos) => (GameObject)Network.Instantiate(Resources.Load(path), pos, Quaternion.identity, 0);
	static int Count(string name) => Engine.ActiveObjects(name).Count;

	[Fact]
	public void BatDashesAtThePlayerWithinReachAndDropsItPast40()
	{
		StartGame();
		GameObject player = MenuScript.player;
		Vector3 p = player.transform.position;
		// The bat starts 25 units to the right of the player.
		BatScript bat = Spawn("e/bat", p + new Vector3(25, 0, 0)).GetComponent<BatScript>();
		Engine.Run(2);
		// Within two seconds the bat has taken the player as target and dashed more than 3 units
		// toward it.
		Assert.Same(player, bat.target);
		Assert.True(bat.transform.position.x < p.x + 22);
		// The player is moved 50 units left of the bat: the target is dropped within one step and
		// not taken up again over two seconds.
		player.transform.position = bat.transform.position - new Vector3(50, 0, 0);
		Engine.Step();
		Assert.Null(bat.target);
		Engine.Run(2);
		Assert.Null(bat.target);
		NoErrors();
	}

	[Fact]
	public void RoachYawnsAndWalksAboutOnItsOwn()
	{
		StartGame();
		// The roach is placed 60 units away, so its behaviour is its own and not a reaction to the
		// player.
		GameObject roach = Spawn("e/roach", MenuScript.player.transform.position + new Vector3(60, 0, 0));
		NetworkR2 n = roach.GetComponent<NetworkR2>();
		float x = roach.transform.position.x;
		bool walked = false, yawned = false;
		// The loop is capped at 6000 steps and stops as soon as mode 5, counted as walking, and
		// mode 1, counted as yawning, have both been seen.
		for (int i = 0; i < 6000 && !(walked && yawned); i++) {
			Engine.Step();
			walked |= n.mode == 5;
			yawned |= n.mode == 1;
		}
		Assert.True(walked && yawned);
		Engine.Run(1);
		// One more second must move the roach, and its AudioSource must have played the Au/roach
		// clip.
		Assert.NotEqual(x, roach.transform.position.x);
		Assert.Contains(roach.GetComponent<AudioSource>().played, s => s.clip != null && s.clip.name == "Au/roach");
		NoErrors();
	}

	[Fact]
	public void BeelzeblobShootsItsProjectileAtAPlayerWithin20()
	{
		StartGame();
		Vector3 p = MenuScript.player.transform.position;
		// 15 units away, inside the 20 unit reach.
		GameObject blob = Spawn("e/beelzeblob", p + new Vector3(15, 0, 0));
		// The loop steps up to 250 frames until the first projectile clone exists; the blob's body
		// b is then playing animation "a".
		for (int i = 0; i < 250 && Count("beelzeproj(Clone)") == 0; i++) Engine.Step();
		Assert.Equal("a", blob.GetComponent<Beelzeblob>().b.GetComponent<Animation>().playing);
		GameObject shot = Engine.ActiveObjects("beelzeproj(Clone)")[0];
		// The shot must be closer to the player's starting spot after five steps than when it was
		// found.
		float d = Vector3.Distance(shot.transform.position, p);
		Engine.Step(5);
		Assert.True(Vector3.Distance(shot.transform.position, p) < d);
		NoErrors();
	}

	[Fact]
	public void DamageKnocksBackUnlessMinus100AndTheKillingHitDropsLootAndExpOnce()
	{
		StartGame();
		Vector3 pos = MenuScript.player.transform.position + new Vector3(60, 0, 0);
		GameObject blob = Spawn("e/beelzeblob", pos);
		Beelzeblob enemy = blob.GetComponent<Beelzeblob>();
		// A source 5 units to the left pushes the blob right. The hit takes it from 140 to 130 hp.
		blob.SendMessage("TD", new float[] { 10, pos.x - 5 });
		Assert.Equal(130, enemy.hp);
		Assert.True(enemy.knocking);
		Assert.True(blob.GetComponent<Rigidbody>().velocity.x > 0);
		// After 0.3 s the knockback has ended and the x velocity is back to 0.
		Engine.Run(0.3f);
		Assert.False(enemy.knocking);
		Assert.Equal(0, blob.GetComponent<Rigidbody>().velocity.x);
		// With -100 the damage still lands (130 to 120), but no knockback starts.
		blob.SendMessage("TD", new float[] { 10, -100 });
		Assert.Equal(120, enemy.hp);
		Assert.False(enemy.knocking);
		// Two lethal hits in a row: the step after them must show one item 52, one item 65 and 250
		// exp over the orb objects, so the second hit drops nothing more.
		blob.SendMessage("TD", new float[] { 200, -100 });
		blob.SendMessage("TD", new float[] { 200, -100 });
		Engine.Step();
		// Assert.False on a GameObject uses Unity's bool conversion, which is false once the
		// object is destroyed.
		Assert.False(blob);
		Assert.Equal(new[] { 52, 65 }, Engine.ActiveObjects("i(Clone)").Select(g => Field<Item>(g.GetComponent<ItemScript>(), "item").id).OrderBy(id => id));
		Assert.Equal(250, Engine.ActiveObjects(null).Sum(g => g.GetComponent<EXPScript>() ? g.GetComponent<EXPScript>().exp : 0));
		// The kill counter characterStat[0] reads 1; characterStat[9] stays 0 here, while the
		// Mfaust fact sees it become 1.
		Assert.Equal(1, Menuu.characterStat[0]);
		Assert.Equal(0, Menuu.characterStat[9]);
		NoErrors();
	}

	[Fact]
	public void RolandBossDecidesOnTheServerAndItsSummonSpawnsTwoBalls()
	{
		StartGame();
		Vector3 p = MenuScript.player.transform.position;
		RolandBoss boss = Spawn("e/rolandBoss", p + new Vector3(100, 0, 0)).GetComponent<RolandBoss>();
		// A stand-in target away from the player, so that nothing touches the player.
		boss.target = new GameObject("target");
		boss.target.transform.position = p + new Vector3(130, 0, 0);
		bool shot = false;
		// Steps up to 6000 frames until two rolandBall clones exist, noting whether any rolandShot
		// or rolanP clone appeared on the way.
		for (int i = 0; i < 6000 && Count("rolandBall(Clone)") < 2; i++) {
			Engine.Step();
			shot |= Count("rolandShot(Clone)") + Count("rolanP(Clone)") > 0;
		}
		Assert.Equal(2, Count("rolandBall(Clone)"));
		Assert.True(shot);
		NoErrors();
	}

	[Fact]
	public void OnAClientRolandsAndEffiesSwordVolleysSpawnNoShotsOfTheirOwn()
	{
		StartGame();
		// SetPeer(false) makes this instance a client, so the Swords RPC, sent to all, must not
		// spawn a rolandShot here.
		Network.SetPeer(false);
		foreach (string path in new[] { "e/rolandBoss", "e/effieBoss" })
			Spawn(path, MenuScript.player.transform.position + new Vector3(100, 0, 0)).GetComponent<NetworkView>().RPC("Swords", RPCMode.All, 1);
		Engine.Run(4);
		Assert.Equal(0, Count("rolandShot(Clone)"));
		NoErrors();
	}

	[Fact]
	public void MfaustsDeathSendsItsVictoryWhichGivesTheRewardAtAllegianceStep9()
	{
		StartGame();
		// Allegiance 2 at quest step 9 is the case in which the boss's death pays out.
		Menuu.curAllegiance = 2;
		GameScript.allegianceQuest = 9;
		GameObject boss = Spawn("e/mfaust", MenuScript.player.transform.position + new Vector3(60, 0, 0));
		// 80000 damage kills at once. Within one step the quest goes to 10, the storyline pref to
		// 3 and characterStat[9] to 1.
		boss.SendMessage("TD", new float[] { 80000, -100 });
		Engine.Step();
		Assert.Equal(10, GameScript.allegianceQuest);
		Assert.Equal(3, PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "storyline"));
		Assert.Equal(1, Menuu.characterStat[9]);
		NoErrors();
	}
}
