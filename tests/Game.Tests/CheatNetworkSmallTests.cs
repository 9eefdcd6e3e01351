/*
 * Covers cheat keys, hosted and client multiplayer paths, and several small scripts, all on one
 * simulated peer. The host tests add fake remote players with Network.Join and Leave and deliver
 * their requests by calling RPC with RPCMode.Server, which on a server runs the method right here.
 * The client test switches the peer with SetPeer(false), so the same calls are only logged in
 * Network.SentToServer. That lets it assert both that nothing changed locally and which requests
 * went out, in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CheatNetworkSmallTests : TestBase
{
	/// <summary>
	/// Each key gets its own press and two frames, so a typed sequence reaches the game one
	/// character at a time.
	/// </summary>
	static void Keys(string keys) { foreach (char k in keys) { Input.Press(k.ToString()); Engine.Step(2); } }
	static void Click(string name, string tag = null, int layer = -1) { Host.Click(name, tag, layer); Engine.Step(2); }

	[Fact]
	public void CheatCodesInTheInventoryGiveTheAttackBotAndTheBadgeAndDebugKeysNeedDebugMode()
	{
		StartGame();
		Input.Press("Inventory");
		Engine.Step(2);
		Keys("yllkkllkkjj");
		Assert.Contains("+1 GOLD 15", Host.Show());
		Keys("ykkkklllljj");
		Assert.Contains("+1 Platinum Badge", Host.Show());
		Item[] inv = Field<Item[]>(game, "inventory");
		Assert.Contains(inv, i => i.id == 1030);
		Assert.Contains(inv, i => i.id == 47);
		int max = GameScript.maxhp;
		// Without debug mode the g key must leave max HP unchanged; only after debugMode is set
		// must it raise max HP and refresh the HP text.
		Keys("g");
		Assert.Equal(max, GameScript.maxhp);
		GameScript.debugMode = true;
		Keys("g");
		Assert.True(GameScript.maxhp > max);
		Assert.Equal(GameScript.hp + "/" + GameScript.maxhp, game.txtHP[0].text);
		NoErrors();
	}

	[Fact]
	public void AHostedGameShowsTheNameAndWaitsForTheRemotePlayersDeathAndVote()
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		MenuScript.selectedMultiplayer = true; // as the host's --host
		StartGame();
		Assert.Contains("txtName: Tester", Host.Show());
		Network.Join();
		// Two hits of 999 take the host down, yet no death notice may appear while a joined player
		// is still counted alive.
		game.TD(999);
		game.TD(999);
		Engine.Run(3);
		Assert.DoesNotContain("has died", Host.Show());
		Network.Join();
		Network.Leave(); // the dead host is counted once when a player leaves
		Engine.Run(3);
		Assert.DoesNotContain("has died", Host.Show());
		// On the server, RPCMode.Server dispatches AddDeath locally, so this call acts as the
		// remote player's own death report.
		game.GetComponent<NetworkView>().RPC("AddDeath", RPCMode.Server); // the remote player dies
		Engine.Run(3);
		Assert.Contains("Tester has died.", Host.Show());
		Click("bClone");
		Engine.Run(2);
		Assert.True(Field<bool>(game, "dead"));
		// The host stays dead after pressing bClone until the remote vote arrives through
		// AddReady, which must revive it at full HP.
		game.GetComponent<NetworkView>().RPC("AddReady", RPCMode.Server); // the remote player votes
		Engine.Run(1);
		Assert.False(Field<bool>(game, "dead"));
		Assert.Equal(GameScript.maxhp + "/" + GameScript.maxhp, game.txtHP[0].text);
		NoErrors();
	}

	[Fact]
	public void OnAClientTheBranchesThatAskTheServerSendItTheirRpc()
	{
		PreviewLabs.PlayerPrefs.SetInt("portalUses8", 2);
		StartGame();
		// From here Network.player has index 1, so an ID allocated now is owned by this client and
		// reports isMine; every RPCMode.Server call is now recorded instead of run.
		Network.SetPeer(false);
		MenuScript.player.GetComponent<NetworkView>().viewID = Network.AllocateViewID(); // this client's own player
		game.Planets();
		Engine.Step(2);
		Click("8", "planet", 16);
		Click("bPlanetTele");
		// The local portal count still drops from 2 to 1, but nextBiome stays 0 because
		// ChangePortal went to the server.
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("portalUses8"));
		Assert.Equal(0, game.nextBiome);
		Keys("yllkkllkkjj");
		Assert.Empty(Engine.ActiveObjects("i(Clone)"));
		Input.Press("Inventory");
		Engine.Step(2);
		Field<Item[]>(game, "inventory")[36] = new Item(300, 1, 0, 0, 0, new int[3], new int[3]);
		GameScript.equippedIDs[0] = 300;
		Input.Press("CombatMode");
		Engine.Run(0.5f);
		EnemyScript roach = ((GameObject)Network.Instantiate(Resources.Load("e/roach"), MenuScript.player.transform.position + new Vector3(1.8f, 0, 0), Quaternion.identity, 0)).GetComponent<EnemyScript>();
		int hp = roach.hp;
		Input.Click(0);
		Engine.Run(0.5f);
		// The hit's damage is sent to the server as TD, so the roach's local HP must not change.
		Assert.Equal(hp, roach.hp);
		game.TD(999);
		game.TD(999);
		Engine.Run(1);
		Click("bClone");
		// AddReady also went to the server, so the local ready count stays 0.
		Assert.Equal(0, Field<int>(game, "readyPlayers"));
		Assert.Equal(new[] { "ChangePortal", "SpawnItem", "TD", "AddDeath", "AddReady" }, Network.SentToServer);
		NoErrors();
	}

	[Fact]
	public void IconBacksStepFourFramesOffsetsScrollAndDelayedAnimationsPlay()
	{
		StartGame();
		Field<Item[]>(game, "inventory")[3] = new Item(300, 1, 0, 3, 0, new int[3], new int[3]);
		game.SendMessage("RefreshSlot", 3);
		Material icon = game.invIconBack[3].GetComponent<Renderer>().material;
		float[] frames = new float[4];
		for (int i = 0; i < 4; i++) { Engine.Run(0.1f); frames[i] = icon.mainTextureOffset.x; }
		// Four runs of 0.1 s must show all four quarter offsets in some order, and the texture
		// scale is a quarter wide, matching four frames in the strip.
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, frames.OrderBy(f => f));
		Assert.Equal(0.25f, icon.mainTextureScale.x);
		game.modWires.SendMessage("Animd");
		Assert.Equal("mat/modWiresAnim", game.modWires.GetComponent<Renderer>().material.name);
		game.modWires.SendMessage("Animd2");
		Assert.Equal("mat/modWires", game.modWires.GetComponent<Renderer>().material.name);
		GameObject belt = new GameObject("belt");
		belt.AddComponent<MeshRenderer>();
		belt.AddComponent<AnimOffset>().increment = 0.5f;
		GameObject bush = new GameObject("bush");
		bush.AddComponent<Animation>();
		bush.AddComponent<AnimationRandom>();
		GameObject rock = new GameObject("rock");
		rock.AddComponent<Animation>();
		rock.AddComponent<RockHazard>();
		Engine.Run(5);
		Assert.True(belt.GetComponent<Renderer>().material.mainTextureOffset.x > 20);
		Assert.True(bush.GetComponent<Animation>().isPlaying);
		Assert.True(rock.GetComponent<Animation>().isPlaying);
		NoErrors();
	}

	[Fact]
	public void DustDoorBombAndDontDestroyDoWhatTheirFilesSay()
	{
		StartGame();
		GameObject ground = new GameObject("ground") { layer = 11 };
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 1);
		ground.transform.position = new Vector3(0, -1, 0);
		DustScript dust = new GameObject("runner").AddComponent<DustScript>();
		// Twenty-five frames of 0.2-unit steps along the layer 11 ground count as running, so dust
		// plays and the booster does not; lifting the object 3 units switches to the booster.
		for (int i = 0; i < 25; i++) { dust.transform.position += new Vector3(0.2f, 0, 0); Engine.Step(); }
		Assert.True(dust.dust.isPlaying);
		Assert.False(dust.booster.isPlaying);
		dust.transform.position += new Vector3(0, 3, 0);
		Engine.Run(0.2f);
		Assert.True(dust.booster.isPlaying);
		GameObject door = new GameObject("door");
		door.transform.position = new Vector3(5, 3, 0);
		door.AddComponent<DoorScript>();
		Assert.Equal(new Vector3(5, 3, 0), GameScript.doorPos);
		int buffered = Network.BufferedCount;
		GameObject bomb = new GameObject("bomb");
		bomb.AddComponent<NetworkView>();
		bomb.AddComponent<BombScript>();
		Engine.Step();
		// The bomb's first frame must add exactly five buffered RPCs; within a second the bomb
		// must be gone, with those same five removed again.
		Assert.Equal(buffered + 5, Network.BufferedCount);
		Engine.Run(1);
		Assert.False(bomb);
		Assert.Equal(buffered, Network.BufferedCount);
		GameObject kept = new GameObject("kept"), lost = new GameObject("lost");
		kept.AddComponent<DontDestroy>();
		Input.Press("Cancel");
		Engine.Step(2);
		Host.Click("bQuit");
		Engine.Run(1);
		// Quitting loads level 0, and only the object carrying DontDestroy survives the load.
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(kept);
		Assert.False(lost);
		NoErrors();
	}
}
