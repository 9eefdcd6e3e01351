using UnityEngine;

/// <summary>
/// On the main camera: loads the chosen character, starts the game as the server and spawns this
/// peer's player once the server is up. lifetime counts the character's age in seconds.
/// </summary>
public class MenuScript : MonoBehaviour {
	public static GameObject player;
	public static GameObject playerAppearance;
	public static int playersReady;
	public static int lifetime;
	public static bool selectedMultiplayer;
	public int port = 25000;
	float second;

	void Awake () {
		Menuu.LoadCharacter();
	}

	void Start () {
		// A reloaded level keeps the running server and its player.
		if (!Network.isServer) {
			Network.InitializeServer(selectedMultiplayer ? 3 : 0, port, false);
		}
	}

	/// <summary>Where the player arrives: aboard the ship, on the game plane in front of this camera.</summary>
	Vector3 Spawn => transform.position + new Vector3(0, 0, 10);

	void OnServerInitialized () {
		player = (GameObject)Network.Instantiate(Resources.Load("player"), Spawn, Quaternion.identity, 0);
		playerAppearance = player.transform.FindChild("appearance").gameObject;
		// The camera follows the player from its arrival, as after a level load.
		Camera.main.SendMessage("StartCamera", player);
	}

	void OnLevelWasLoaded () {
		// A reloaded level (a retry) puts the kept player back at the spawn, aboard the ship and
		// standing still, as a teleport to the ship does.
		player.transform.position = Spawn;
		player.SendMessage("Initialize");
	}

	void Update () {
		second += Time.deltaTime;
		if (second >= 1) {
			second -= 1;
			lifetime++;
		}
	}
}
