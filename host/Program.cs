// The start: plays the Unity player's part for the game's scripts. It builds the game scene's root
// objects, runs frames, feeds typed input and shows the screen (the text of every active TextMesh).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>The build index of the game scene; 0 is the main menu, which these scripts don't hold.</summary>
	public const int GameLevel = 1;
	static int placed;
	/// <summary>The scene's NPCs, stations and portals that `place NAME` put, by name: the scene holds one of each.</summary>
	static readonly Dictionary<string, GameObject> things = new Dictionary<string, GameObject>();

	/// <summary>Builds the root objects of scene `level`, as the scene file would.</summary>
	public static void BuildScene(int level)
	{
		if (level != GameLevel) {
			Engine.Print("(main menu)");
			return;
		}
		GameObject musicBox = new GameObject("musicBox");
		musicBox.AddComponent<AudioSource>();
		musicBox.AddComponent<MusicBox>();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<Animation>();
		cam.AddComponent<CameraScript>();
		cam.AddComponent<NetworkView>();
		cam.AddComponent<SpawnerScript>();
		GameScript game = cam.AddComponent<GameScript>();
		game.chunkWorld = game.TileManager.GetComponent<ChunkWorld>();
		game.chunkWorldWall = game.WallManager.GetComponent<ChunkWorld>();
		game.musicbox = musicBox;
		// Ringabolt stands in the ship, not in the view.
		game.ringaboltObj.transform.parent = null;
		game.ringaboltObj.transform.position = new Vector3(6, 0, 0);
		cam.AddComponent<MenuScript>();
		// The death screen's chests, clicked as p0-p5, in a row on the death menu.
		for (int i = 0; i < game.lootChestObj.Length; i++) {
			game.lootChestObj[i].name = "p" + i;
			game.lootChestObj[i].transform.localPosition = new Vector3(i - 2.5f, -1, 1);
		}
		// The ground (layer 11) under the ship's spawn and under a biome's arrival point.
		Ground(new Vector3(0, -1.5f, 0));
		Ground(new Vector3(242, -3.5f, 0));
	}

	static void Ground(Vector3 at)
	{
		GameObject ground = new GameObject("ground");
		ground.layer = 11;
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 2);
		ground.transform.position = at;
	}

	/// <summary>Starts the game scene as the Unity player would open it.</summary>
	public static void Start()
	{
		Engine.SceneBuilder = BuildScene;
		// The project's physics setting.
		Physics.gravity = new Vector3(0, -60, 0);
		Engine.BuildScene(GameLevel);
	}

	/// <summary>
	/// Puts the mouse over the active object of that name. Where the scene would hold a clickable
	/// object that isn't there (or holds no collider), one is put under the mouse first, with the tag and layer given.
	/// An object that the scene holds but hides is not there to point at: the mouse points at nothing.
	/// </summary>
	public static GameObject Point(string name, string tag = null, int layer = -1)
	{
		Camera cam = Camera.main;
		GameObject go = FindActive(name, tag);
		if (go == null && Engine.SceneObjects().Any(g => g.name == name && (tag == null || g.tag == tag) && !g.activeInHierarchy)) {
			Input.SetMouse(new Vector3(-10000, -10000, 0));
			return null;
		}
		if (go == null || go.GetComponent<Collider>() == null) {
			if (go == null) go = new GameObject(name);
			go.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
			go.transform.parent = cam.transform;
			go.transform.localPosition = new Vector3(-6 + (placed % 20) * 0.5f, 4 - (placed / 20 % 16) * 0.5f, 1);
			placed++;
		}
		if (tag != null) go.tag = tag;
		if (layer >= 0) go.layer = layer;
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		Input.SetMouse(new Vector3(p.x, p.y, 0));
		return go;
	}

	/// <summary>Clicks the object of that name with mouse button `button` (0 left, 1 right), as Point finds or places it.</summary>
	public static void Click(string name, string tag = null, int layer = -1, int button = 0)
	{
		Point(name, tag, layer);
		Input.Click(button);
	}

	static GameObject FindActive(string name, string tag)
	{
		return Engine.ActiveObjects(name).FirstOrDefault(g => tag == null || g.tag == tag);
	}

	/// <summary>The screen: the text of every active TextMesh, one a line.</summary>
	public static string Show() => string.Join("\n", Engine.ActiveObjects(null)
		.Select(g => g.GetComponent<TextMesh>()).Where(t => t != null && t.text != "").Select(t => t.name + ": " + t.text));

	public static void Main(string[] args)
	{
		Engine.Log = Console.WriteLine;
		// --host: the player asked for a hosted (multiplayer) game, as the main menu would set it.
		MenuScript.selectedMultiplayer = args.Contains("--host");
		// --debug: the debug keys, which the main menu would allow.
		GameScript.debugMode = args.Contains("--debug");
		Start();
		Engine.Run(1);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			switch (w[0]) {
			case "key":
			case "button":
				Input.Press(string.Join(" ", w.Skip(1)));
				Engine.Step(2);
				break;
			case "hold":
				bool off = w[w.Length - 1] == "off";
				Input.Hold(string.Join(" ", w.Skip(1).Take(w.Length - (off ? 2 : 1))), !off);
				break;
			case "click":
			case "rclick":
			case "hover":
				Point(w[1], w.Length > 2 && w[2] != "-" ? w[2] : null, w.Length > 3 ? int.Parse(w[3]) : -1);
				if (w[0] != "hover") Input.Click(w[0] == "click" ? 0 : 1);
				Engine.Step(2);
				break;
			case "place":
				if (w[1].Contains("/")) {
					// What a biome scene held: that prefab beside the player, a network object where it has a NetworkView,
					// named as the scene's copy is.
					UnityEngine.Object prefab = Resources.Load(w[1]);
					Vector3 at = MenuScript.player.transform.position + new Vector3(w.Length > 2 ? float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture) : 4, 0, 0);
					if (prefab == null) Console.WriteLine("no prefab Resources/" + w[1]);
					else if (((GameObject)prefab).GetComponent<NetworkView>() != null) Network.Instantiate(prefab, at, Quaternion.identity, 0).name = prefab.name;
					else UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity).name = prefab.name;
					Engine.Step(2);
					break;
				}
				// An NPC, station or portal of the scene (its name is its entry point), where the player stands;
				// placed again, the same one moves there.
				if (!things.TryGetValue(w[1], out GameObject thing) || !thing) {
					thing = things[w[1]] = new GameObject(w[1]);
					thing.layer = 13;
					BoxCollider box = thing.AddComponent<BoxCollider>();
					box.isTrigger = true;
					box.size = new Vector3(2, 2, 2);
				}
				thing.transform.position = MenuScript.player.transform.position;
				Engine.Step(2);
				break;
			case "send":
				// A message that a biome scene's own trigger sent, to the player or the main camera.
				GameObject to = w[1] == "player" ? MenuScript.player : Camera.main.gameObject;
				if (w.Length > 3) to.SendMessage(w[2], int.Parse(w[3]));
				else to.SendMessage(w[2]);
				Engine.Step(2);
				break;
			case "join":
			case "leave":
				// A remote player joins this hosted game or the last one leaves it.
				if (!MenuScript.selectedMultiplayer) Console.WriteLine("no hosted game (--host)");
				else if (w[0] == "leave" && Network.connections.Length == 0) Console.WriteLine("no player has joined");
				else Console.WriteLine("player " + (w[0] == "join" ? Network.Join() : Network.Leave()) + " " + w[0] + "s");
				Engine.Step(2);
				break;
			case "wait":
				Engine.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.WriteLine("--- screen ---\n" + Show() + "\n--------------");
				break;
			case "quit":
				Application.Quit();
				Engine.Run(1);
				return;
			default:
				Console.WriteLine("commands: key K | button B | hold K [off] | click NAME [TAG|-] [LAYER] | rclick ... | hover ... | place NAME | place PATH [X] | send player|camera MESSAGE [INT] | join | leave | wait SECONDS | show | quit");
				break;
			}
			if (Application.quitting) return;
		}
	}
}
