/*
 * Sets up the player object when it is created and holds a set of spawn and boss-encounter
 * helpers. Awake caches the transform, rigidbody and camera scripts, then splits behaviour by
 * network ownership: the owning instance keeps its physics and interaction trigger, while remote
 * copies become kinematic and lose the trigger. Most spawn helpers start a coroutine that reads
 * MenuScript.player's position, sometimes after a delay, and network-instantiates a Resources
 * prefab at an offset from it, so the enemy appears on every peer. The FinalDes coroutines branch
 * on GameScript.choice and broadcast a BOSS RPC to all peers before spawning. Level loads, and
 * disconnects seen by the server's own player, clear the ten GameScript.teleporter slots.
 */
using UnityEngine;
using System.Collections;

public partial class PlayerScript : MonoBehaviour
{
	public GameObject prismShield;
	bool prismCounter;
	public GameObject enhance;
	bool enhancing;
	public GameObject mechanic;
	bool mechanicing;
	public GameObject trickster;
	bool trickstering;
	bool hyper;
	public GameObject darkFire;
	public GameObject megaslash;
	public GameObject berserk;

	/// <summary>
	/// Static, so it is shared by every player instance; Awake sets it back to false whenever a new
	/// player object is created.
	/// </summary>
	public static bool berserkBool;
	public GameObject levelup2;

	bool bananaing;
	bool runningaway;
	int curShot;
	bool maalurking;
	public static int inmagemash;
	bool wyverning;
	public GameObject frostObj;
	public GameObject burnObj;
	public GameObject poisonObj;
	bool siriusing;
	bool bloozing;
	bool limitbreaking;
	public AudioClip critSound;
	bool upping;
	public GameObject crit; 
	GameObject musicBox;
	bool startedMission;
	bool wrathing;
	bool startingMission;
	int bubbleCounter;
	int bubbleStat;
	public GameObject bubbleShield;
	bool coldsnappin;
	bool swiftnessBool;
	public GameObject particleTriple, photonBlades, swiftness;
	public static bool beaming;
	bool usingItem;
	bool animSpecial;
	public GameObject levelup;
	public GameObject attackCube3;
	public GameObject attackCube2;
	public GameObject particleColossus;
	public static GameObject curInteractObj;
	public bool immobile;
	public static Transform missionTarget;
	public GameObject projectileMaker;
	public Transform shot;

	public static GameObject mCamera;

	public TextMesh[] txtName = new TextMesh[2];

	int spd = 9;
	public GameObject attackCube;
	public GameObject b;
	public GameObject e;
	public GameObject trigObj;
	PlayerTrigger trigger;
	
	public GameObject w,weaponObj,offhandObj,headObj,hairObj,helmObj,bodyObj,legObj;
	
	bool knock;
	
	public GameObject arm1Obj, arm2Obj;
	
	bool canAttack;

	Transform t;
	Rigidbody r;
	bool jumping;
	public static bool grounded;
	public int jumpValue = 29;
	
	bool trickFlipping,phasing;

	Ray ray;
	RaycastHit hit;
	
	/// <summary>
	/// Three parallel slots: activated[i] flags the droid in the same index.
	/// </summary>
	GameObject[] droid = new GameObject[3];
	bool[] activated = new bool[3];
	
	Vector3 realPosition = Vector3.zero;
	Quaternion realRotation;
	
	PlayerTrigger playerTrigger;
	
	int curNPC;
	bool interacting;
	int lastScene;
	
	bool canInteract;
	NetworkPlayerN networkPlayerN;
	GameScript gameScript;
	public static bool beamed;
	bool exalting;
	int siriusshot;
	bool requesting;
	GameObject fadeObj;
	bool downing;
	SpawnerScript spawner;
	bool canInteract2;
	bool attacking;
	bool takingDamage;
	bool knocking;
	int fspd;
	bool dashing;
	int jumps;
	/// <summary>
	/// Upper bound for the jumps counter.
	/// </summary>
	int maxJumps = 3;
	bool wallLeft,wallRight;
	bool savage,triple;
	
	bool dashingLeft,dashingRight;
	
	bool wallRight2,wallLeft2;
	
	GameObject magemashtotem;
	bool valflaming;
	bool doombringin;
	bool repeatin;
	/// <summary>
	/// Order matters here: gameScript is fetched before the ownership branch, because the owner's
	/// branch reads gameScript.fadeObj.
	/// </summary>
	void Awake()
	{
		berserkBool = false;
		musicBox = GameObject.Find("musicBox");
		
		canAttack = true;
		
		mCamera = Camera.main.gameObject;
		networkPlayerN = (NetworkPlayerN)gameObject.GetComponent("NetworkPlayerN");
		// The player survives scene changes, so OnLevelWasLoaded must re-fetch scripts from each
		// new main camera; lastScene records the scene index at creation.
		DontDestroyOnLoad(gameObject);
		lastScene = Application.loadedLevel;
		
		t = transform;
		r = GetComponent<Rigidbody>();
		
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
		spawner = (SpawnerScript)Camera.main.gameObject.GetComponent("SpawnerScript");
		
		// isMine is true only on the peer that instantiated this object.
		if ( GetComponent<NetworkView>().isMine ) {
			fadeObj = gameScript.fadeObj;
			
			playerTrigger = (PlayerTrigger)trigObj.GetComponent("PlayerTrigger");
		}
		else
		{
			// Remote copies go kinematic so local physics does not move them, and with the trigger
			// disabled they cannot start interactions on this machine.
			gameObject.layer = 26;
			
			r.isKinematic = true;
			
			trigObj.SetActive(false);
		}
		
		// Reset to zero every time any player object wakes.
		MenuScript.playersReady = 0;
		
		
		// SET UP MP
		if ( MenuScript.selectedMultiplayer )
		{
			// Only the owner broadcasts its name; AllBuffered makes peers that join later still
			// receive SetName. A null name falls back to a fixed default first.
			if ( GetComponent<NetworkView>().isMine )
			{
				if ( Menuu.curName == null )
					Menuu.curName = "Robozilla";
				
				GetComponent<NetworkView>().RPC( "SetName", RPCMode.AllBuffered, Menuu.curName );
			}
		}
		else
			txtName[0].gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clears the NPC index and both interaction flags; unlike Reset it leaves requesting, beamed
	/// and startingMission untouched.
	/// </summary>
	void ResetCurNPC()
	{
		curNPC = 0;
		canInteract = false;
		interacting = false;
	}


	public void W()
	{
		w.gameObject.SetActive(false);

	}

	/// <summary>
	/// Runs on every peer that receives it. Only the owner sets the upward velocity of 20 and
	/// broadcasts AnimE, while each peer creates its own local roboy with plain Instantiate and
	/// plays the sound.
	/// </summary>
	[RPC]
	void PLATINUM () {
		if (GetComponent<NetworkView>().isMine) {
			r.velocity = new Vector3(0f,20f,0f);
			GetComponent<NetworkView>().RPC("AnimE",RPCMode.All,0);
		}
		Instantiate (Resources.Load ("roboy"), t.position,Quaternion.identity);
		// Volume is the menu's sound level scaled down by ten, e.g. soundLevel 7 plays at 0.7.
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/holy"),Menuu.soundLevel/10f);
	}

	void SpawnGolem () {
		StartCoroutine (SpawnGolem2 ());
	}
	/// <summary>
	/// After 30 seconds, Random.Range(0, 4) on ints yields 0 to 3, so the golem has a one-in-four
	/// chance. It spawns only outside town and inside an instance, at the player's position when
	/// the wait ends, 20 right and 60 up.
	/// </summary>
	IEnumerator SpawnGolem2 () {
		yield return new WaitForSeconds (30);
		if (Random.Range (0, 4) == 0 && !GameScript.isTown && GameScript.inInstance) {
			Network.Instantiate (Resources.Load ("e/golem"), new Vector3 (MenuScript.player.transform.position.x + 20, MenuScript.player.transform.position.y + 60, 0), Quaternion.identity, 0);
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/plague"),Menuu.soundLevel/10f);
		}
	}

	/// <summary>
	/// Destroyer broadcasts this to all peers before spawning its boss.
	/// </summary>
	[RPC]
	void DS () {
		runningaway = true;
	}

	void FinalDes () {
		StartCoroutine(FinalDesi());
	}
	/// <summary>
	/// Choices 1 and 2 spawn the same prefab and differ only in the BOSS argument; any other value
	/// gets the lennyBoss branch. Each waits 6 seconds after the RPC, and the integer Random.Range
	/// puts the boss between 50 below and 49 above the player, 75 to the right.
	/// </summary>
	IEnumerator FinalDesi () {
		if (GameScript.choice == 1) {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,12);
			yield return new WaitForSeconds(6);
			Network.Instantiate(Resources.Load("e/destroyerTrue"),new Vector3(MenuScript.player.transform.position.x+75,MenuScript.player.transform.position.y+Random.Range(-50,50),0),Quaternion.identity,0);
		}
		else if (GameScript.choice == 2) {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,13);
			yield return new WaitForSeconds(6);
			Network.Instantiate(Resources.Load("e/destroyerTrue"),new Vector3(MenuScript.player.transform.position.x+75,MenuScript.player.transform.position.y+Random.Range(-50,50),0),Quaternion.identity,0);
		}
		else {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,14);
			yield return new WaitForSeconds(6);
			Network.Instantiate(Resources.Load("e/lennyBoss"),new Vector3(MenuScript.player.transform.position.x+75,MenuScript.player.transform.position.y+Random.Range(-50,50),0),Quaternion.identity,0);
		}
	}		
	void FinalDes2 () {
		StartCoroutine(FinalDesi2());
	}
	/// <summary>
	/// Same pattern with a 2-second delay and offsets 50 right and -20 to 19 vertically; the
	/// fallback branch spawns both bosses, each at its own random height.
	/// </summary>
	IEnumerator FinalDesi2 () {
		if (GameScript.choice == 1) {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,30);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/effieBoss"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
		else if (GameScript.choice == 2) {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,31);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/rolandBoss"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
		else {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,32);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/rolandBoss"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);			
			Network.Instantiate(Resources.Load("e/effieBoss"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
	}	
	void FinalDes3 () {
		StartCoroutine(FinalDesi3());
	}
	/// <summary>
	/// Choice 2 spawns nothing: it only sends dVictScience to all peers and ends without waiting.
	/// </summary>
	IEnumerator FinalDesi3 () {
		if (GameScript.choice == 1) {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,33);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/creator"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
		else if (GameScript.choice == 2) {
			Camera.main.GetComponent<NetworkView>().RPC("dVictScience",RPCMode.All);
			print("sciencence");
		}
		else {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,35);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/mfaust"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
	}

	void FinalDes4 () {
		StartCoroutine(FinalDesi4());
	}
	/// <summary>
	/// Choice 2 again spawns nothing and sends dVictEnigma instead.
	/// </summary>
	IEnumerator FinalDesi4 () {
		if (GameScript.choice == 1) {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,36);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/mechDragon"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
		else if (GameScript.choice == 2) {
			Camera.main.GetComponent<NetworkView>().RPC("dVictEnigma",RPCMode.All);
			print("sciencence");
		}
		else {
			Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,37);
			yield return new WaitForSeconds(2);
			Network.Instantiate(Resources.Load("e/zeigBoss"),new Vector3(MenuScript.player.transform.position.x+50,MenuScript.player.transform.position.y+Random.Range(-20,20),0),Quaternion.identity,0);
		}
	}

	/// <summary>
	/// Spawns at once, with no RPC, 20 right and 10 above the player.
	/// </summary>
	void Treaty () {
		Network.Instantiate(Resources.Load("obj/treaty"),new Vector3(MenuScript.player.transform.position.x+20,MenuScript.player.transform.position.y+10,0),Quaternion.identity,0);
	}

	/// <summary>
	/// Places the enemy far ahead, 150 to the right, at a random height from -50 to 49.
	/// </summary>
	void Celestial () {
		Network.Instantiate(Resources.Load("e/celestial"),new Vector3(MenuScript.player.transform.position.x+150,MenuScript.player.transform.position.y+Random.Range(-50,50),0),Quaternion.identity,0);
	}

	/// <summary>
	/// The BOSS and DS broadcasts go out first; the destroyer itself appears one second later, 100
	/// to the right at the player's height.
	/// </summary>
	void Destroyer () {
		Camera.main.GetComponent<NetworkView>().RPC("BOSS",RPCMode.All,20);
		GetComponent<NetworkView>().RPC("DS",RPCMode.All);
		StartCoroutine(SpawnDestroyer());
	}

	IEnumerator SpawnDestroyer () {
		yield return new WaitForSeconds (1);
		Network.Instantiate (Resources.Load ("e/destroyer"), new Vector3(MenuScript.player.transform.position.x+100,MenuScript.player.transform.position.y,0), Quaternion.identity, 0);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/plague"),Menuu.soundLevel/10f);
	}

	void SpawnDragon () {
		StartCoroutine (SpawnDragon2 ());
	}
	/// <summary>
	/// After 30 seconds, the dragon spawns only when the current biome is 7 and the player is in an
	/// instance outside town, 75 units above the player.
	/// </summary>
	IEnumerator SpawnDragon2 () {
		yield return new WaitForSeconds (30);
		if (!GameScript.isTown && GameScript.inInstance) {
			if (SpawnerScript.curBiome == 7) {
				Network.Instantiate (Resources.Load ("e/lavadragon"), new Vector3(MenuScript.player.transform.position.x,MenuScript.player.transform.position.y+75,0), Quaternion.identity, 0);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/plague"),Menuu.soundLevel/10f);
			}
		}
	}

	void SpawnMoloch() {
		StartCoroutine (SpawnMoloch2 ());
	}
	void SpawnDemon() {
		StartCoroutine (SpawnDemon2 ());
	}
	
	void SpawnBully() {
		StartCoroutine (SpawnBully2 ());
	}
	void SpawnPlague() {
		StartCoroutine (SpawnPlague2 ());
	}
	/// <summary>
	/// Moloch, demon and bully spawn on the coroutine's first step, before their yield, so they
	/// appear immediately when started; only the plague beast waits.
	/// </summary>
	IEnumerator SpawnMoloch2 () {
		print ("Spawnmoloch2 in playerscript");
		
		Network.Instantiate (Resources.Load ("e/moloch"), new Vector3(MenuScript.player.transform.position.x+15,MenuScript.player.transform.position.y+45,0), Quaternion.identity, 0);
		yield return null;
	}
	
	IEnumerator SpawnDemon2 () {
		Network.Instantiate (Resources.Load ("e/demon"), new Vector3(MenuScript.player.transform.position.x+25,MenuScript.player.transform.position.y+5,0), Quaternion.identity, 0);
		yield return null;
	}
	IEnumerator SpawnBully2 () {
		Network.Instantiate (Resources.Load ("e/bully"), new Vector3(MenuScript.player.transform.position.x-10,MenuScript.player.transform.position.y+5,0), Quaternion.identity, 0);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bullyBreath"),Menuu.soundLevel/10f);
		yield return null;
	}	
	/// <summary>
	/// Waits 3 seconds, then spawns 30 units behind the player, to the left.
	/// </summary>
	IEnumerator SpawnPlague2 () {
		yield return new WaitForSeconds (3);
		Network.Instantiate (Resources.Load ("e/plagueBeast"), new Vector3(MenuScript.player.transform.position.x-30,MenuScript.player.transform.position.y,0), Quaternion.identity, 0);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/plague"),Menuu.soundLevel/10f);

	}
	public void UnImmobile () {
		immobile = false;
	}

	/// <summary>
	/// beamed is static, so clearing it here affects every player instance.
	/// </summary>
	void Reset () {
		interacting = false;
		canInteract = false;
		requesting = false;
		beamed = false;
		startingMission=false;
	}
	
	/// <summary>
	/// Only the owner reacts. GameScript is re-fetched before fadeObj is read because the new scene
	/// brings a new main camera; teleporter slots 0 to 9 are cleared and the camera is handed this
	/// object through StartCamera.
	/// </summary>
	void OnLevelWasLoaded () {
		if (GetComponent<NetworkView>().isMine) {
			
			gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
			for ( int a = 0; a < 10; a ++ )
				GameScript.teleporter[a] = 0;
			Camera.main.SendMessage("StartCamera",gameObject);
			
			fadeObj = gameScript.fadeObj;
		}
	}
	
	/// <summary>
	/// Unity calls this on the server when a client leaves; the isMine check limits the clearing to
	/// the server's own player object rather than once per remote copy.
	/// </summary>
	void OnPlayerDisconnected () {
		if ( Network.isServer ) {
			if ( GetComponent<NetworkView>().isMine ) {
				for ( int a = 0; a < 10; a ++ )
					GameScript.teleporter[a] = 0;
			}
		}
		
	}
}
