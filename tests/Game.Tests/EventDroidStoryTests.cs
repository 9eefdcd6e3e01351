using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class EventDroidStoryTests : TestBase
{
	readonly ITestOutputHelper o;
	public EventDroidStoryTests(ITestOutputHelper o) { this.o = o; }
	string Panel => game.menuTalking.GetComponent<MenuTalking>().txtTalking.text;

	[Fact]
	public void EdsScratch()
	{
		for (int s = 0; s < 200; s++) { var r = new System.Random(s); r.Next(-5,5); if (r.Next(0,10)==0 && r.Next(0,3)==0) { o.WriteLine("seed " + s); } }
		StartGame();
		o.WriteLine("player " + (MenuScript.player != null) + string.Join("\n", Engine.Errors));
		SpawnerScript.curBiome = 1;
		Random.Seed(45);
		game.TeleportPlayer(1);
		for (int i = 0; i < 80; i++) { Engine.Run(0.5f); o.WriteLine(i + " " + game.menuTalking.activeSelf + Panel + " | pirates " + Engine.ActiveObjects("pirate(Clone)").Count); }
		o.WriteLine(string.Join("\n", Engine.Errors));
	}

	GameObject Put(string path, Vector3 at) => (GameObject)Object.Instantiate(Resources.Load(path), at, Quaternion.identity);
	void Walk(Vector3 to) { MenuScript.player.transform.position = to; Engine.Step(3); }
	void Errs() => o.WriteLine("ERR " + string.Join("\n", Engine.Errors));

	[Fact]
	public void EdsTreaty()
	{
		StartGame();
		MenuScript.player.SendMessage("Treaty");
		Engine.Step();
		GameObject t = Engine.ActiveObjects("treaty(Clone)").Single();
		o.WriteLine("treaty at " + t.transform.position);
		Walk(t.transform.position);
		Engine.Run(2);
		o.WriteLine(Panel + " | mat " + t.transform.Find("b").GetComponent<Renderer>().material?.name + " pirates " + Engine.ActiveObjects("pirate(Clone)").Count);
		Engine.Run(6);
		o.WriteLine("pirates " + Engine.ActiveObjects("pirate(Clone)").Count + " treaty " + (bool)t + " i3 " + Engine.ActiveObjects("i3(Clone)").Count + " inv43 " + System.Array.FindIndex(Field<Item[]>(game, "inventory"), it => it.id == 43));
		o.WriteLine(Host.Show());
		Errs();
	}

	[Fact]
	public void EdsHive()
	{
		StartGame();
		Random.Seed(3);
		for (int i = 0; i < 40 && Engine.ActiveObjects("hivemind(Clone)").Count == 0; i++) { game.SendMessage("Hivemind"); Engine.Run(1.5f); o.WriteLine(i + " " + Panel); }
		o.WriteLine("hive " + Engine.ActiveObjects("hivemind(Clone)").Count + " music " );
		Errs();
	}

	[Fact]
	public void EdsRelicChalice()
	{
		StartGame();
		SpawnerScript.curBiome = 2;
		GameObject r = Put("obj/relic", new Vector3(6, 0, 0));
		Engine.Step();
		Walk(r.transform.position);
		Engine.Run(1);
		o.WriteLine("relics " + Field<int[]>(game, "planetRelics")[2] + " saved " + PreviewLabs.PlayerPrefs.GetInt("planetRelics2") + " | " + Host.Show());
		Engine.Run(5);
		o.WriteLine("relic alive " + (bool)r);
		GameScript.cadetValue = 100;
		Item[] inv = Field<Item[]>(game, "inventory");
		o.WriteLine("inv36 " + inv[36].id + " exp " + inv[36].exp + " 38 " + inv[38].id + " " + inv[38].exp);
		GameObject c = Put("obj/chalice", new Vector3(-6, 0, 0));
		Engine.Run(2.5f);
		o.WriteLine(Host.Show());
		Walk(c.transform.position);
		Engine.Step(2);
		o.WriteLine("inv36 " + inv[36].id + " exp " + inv[36].exp + " 38 " + inv[38].id + " " + inv[38].exp);
		o.WriteLine(Host.Show());
		Errs();
	}

	[Fact]
	public void EdsEyeBabyRinga()
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		PreviewLabs.PlayerPrefs.SetInt("036id", 400);
		PreviewLabs.PlayerPrefs.SetInt("036q", 1);
		PreviewLabs.PlayerPrefs.SetInt("0starting", 1);
		StartGame();
		GameScript.equippedIDs[0] = 400;
		Field<int[]>(game, "combatChips")[0] = 11;
		GameScript.mana = 50;
		Input.Press("CombatMode"); Engine.Run(0.5f);
		o.WriteLine("combat " + GameScript.combatMode);
		Input.SetMouse(Camera.main.WorldToScreenPoint(MenuScript.player.transform.position + new Vector3(5, 0, 0)));
		Input.Press("UseItem1"); Engine.Step(2);
		o.WriteLine("eyes " + Engine.ActiveObjects("eye(Clone)").Count + " " + string.Join(",", Engine.ActiveObjects("eye(Clone)").Select(g => g.transform.position)));
		Input.Click(0); Engine.Step(1);
		var shots = Engine.ActiveObjects(null).Where(g => g.GetComponent<Projectile>() != null).ToList();
		o.WriteLine("shots " + string.Join(",", shots.Select(g => g.name + g.transform.position)));
		Engine.Run(0.3f);
		foreach (var g in shots) if (g) o.WriteLine(g.name + g.transform.position + " dmg " + Field<int>(g.GetComponent<Projectile>(), "damage") + " reborn " + Field<bool>(g.GetComponent<Projectile>(), "reborn"));
		Errs();
		GameObject b = Put("obj/babyStand", new Vector3(8, 0, 0));
		Engine.Step();
		Input.Click(0); Engine.Run(0.4f);
		o.WriteLine("baby mat " + b.GetComponent<BabyStand>().baby.GetComponent<Renderer>().material?.name + " cam " + Camera.main.GetComponent<Animation>().playing);
		Engine.Run(4);
		o.WriteLine("moloch " + Engine.ActiveObjects("moloch(Clone)").Count + " baby at " + b.transform.position);
		Errs();
		GameObject ringa = game.ringaboltObj;
		ringa.transform.parent = null;
		o.WriteLine("ringa " + ringa.transform.position + " e " + ringa.GetComponent<npcTurnScript>().e.rotation.eulerAngles);
		Walk(ringa.transform.position + new Vector3(3, 0, 0));
		o.WriteLine("e " + ringa.GetComponent<npcTurnScript>().e.rotation.eulerAngles);
		Walk(ringa.transform.position + new Vector3(-3, 0, 0));
		o.WriteLine("e " + ringa.GetComponent<npcTurnScript>().e.rotation.eulerAngles);
		Errs();
	}

	[Fact]
	public void EdsDroids()
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		PreviewLabs.PlayerPrefs.SetInt("042id", 1030);
		PreviewLabs.PlayerPrefs.SetInt("042q", 1);
		PreviewLabs.PlayerPrefs.SetInt("00id", 52);
		PreviewLabs.PlayerPrefs.SetInt("00q", 5000);
		StartGame();
		DroidManager dm = MenuScript.player.transform.Find("DM").GetComponent<DroidManager>();
		o.WriteLine("d0 " + dm.droid[0].activeSelf + " d1 " + dm.droid[1].activeSelf + " head " + dm.droidHead[0].GetComponent<Renderer>().material.name + " body " + dm.droidBody[0].GetComponent<Renderer>().material.name + " same " + (dm.droid[0] == Field<GameObject[]>(game, "droid")[0]));
		MenuScript.player.transform.position = new Vector3(30, 0, 0);
		Engine.Run(4);
		o.WriteLine("player " + MenuScript.player.transform.position + " droid " + dm.droid[0].transform.position);
		GameObject roach = Put("e/roach", MenuScript.player.transform.position + new Vector3(8, 2, 0));
		Input.SetMouse(Camera.main.WorldToScreenPoint(roach.transform.position));
		Input.Press("CombatMode"); Engine.Run(1.2f);
		o.WriteLine("combat " + GameScript.combatMode + " roach hp " + roach.GetComponent<Roach>().hp + " shots " + Engine.ActiveObjects("silversh(Clone)").Count);
		Input.Press("CombatMode"); Engine.Run(0.5f);
		Errs();
		game.Gather();
		Engine.Step(2);
		Host.Click("0", "sd", 16); Engine.Step(2);
		o.WriteLine("sd " + GameScript.shipDroid[0] + " credits " + game.GetCredits() + " icon " + game.shipDroidIcon[0].GetComponent<Renderer>().material.name);
		Put("tile2107", Vector3.zero);
		Engine.Run(12);
		Item[] gs = Field<Item[]>(game, "gatherStorage");
		o.WriteLine("gs0 " + gs[0].id + " q " + gs[0].q + " | " + Host.Show());
		Errs();
	}
}
