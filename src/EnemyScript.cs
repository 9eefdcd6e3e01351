using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the enemy and boss scripts: stats, targeting, damage, knockback and death. The
/// subclasses define Awake and Update themselves, so the base works in Start, FixedUpdate and the
/// messages they don't define.
/// </summary>
public class EnemyScript : MonoBehaviour {
	// Set in the prefab: b carries the Animation, e is the part turned to face the target.
	public GameObject b;
	public GameObject e;
	[System.NonSerialized] public Transform t;
	[System.NonSerialized] public Rigidbody r;
	[System.NonSerialized] public GameObject target;
	[System.NonSerialized] public NetworkR2 networkR2;
	public int[] drops;
	public int hp;
	public bool dead;
	public bool knocking;
	public bool awakened;
	// WormyScript's own flag (its first target shows e); the base leaves it alone.
	public bool initialized;
	int exp;
	int credits;
	float knockEnd;

	// The EXP orbs exp/exp0 .. exp/exp7 are worth these, as QuestEXP pays them out.
	static int[] orbValue = {1, 5, 10, 15, 20, 60, 250, 1000};

	/// <summary>
	/// The stats: hp, the damage a touch deals to a player, the EXP and the drops it leaves, and the
	/// credits it drops.
	/// </summary>
	public void Initialize (int hp, int damage, int exp, int[] drops, int credits) {
		t = transform;
		r = GetComponent<Rigidbody>();
		this.hp = hp;
		this.exp = exp;
		this.drops = drops;
		this.credits = credits;
		// The enemy's own HazardScript deals the touch damage, plus 6 a challenge level.
		SendMessage("Set", damage);
	}

	// WormyScript has its own Start and OnTriggerEnter, which take the place of this targeting.
	void Start () {
		StartCoroutine(Seek());
	}

	IEnumerator Seek () {
		while (true) {
			// This peer's player (layer 8) becomes the target within 30; the subclasses drop it past
			// their leash of 40 or 80.
			if (!target && MenuScript.player && Vector3.Distance(MenuScript.player.transform.position, transform.position) < 30) {
				target = MenuScript.player;
			}
			yield return null;
		}
	}

	void FixedUpdate () {
		// A knockback lasts 0.2 s, then the push stops; until then the subclasses leave the velocity alone.
		if (knocking && Time.time >= knockEnd) {
			knocking = false;
			r.velocity = new Vector3(0, r.velocity.y, 0);
		}
	}

	/// <summary>
	/// Knockback away from x. WormyScript clients have no Rigidbody, so nothing moves there.
	/// </summary>
	void K (float x) {
		if (r == null) {
			return;
		}
		knocking = true;
		knockEnd = Time.time + 0.2f;
		if (x > t.position.x) {
			r.velocity = new Vector3(-10, r.velocity.y, 0);
		} else {
			r.velocity = new Vector3(10, r.velocity.y, 0);
		}
	}

	/// <summary>
	/// Damage {amount, attacker x} on the server; an x of -100 means no knockback.
	/// </summary>
	[RPC]
	void TD (float[] a) {
		if (dead) {
			return;
		}
		// The first hit wakes a dormant enemy (DemonScript waits for it).
		awakened = true;
		hp -= (int)a[0];
		if (a[1] != -100) {
			K(a[1]);
		}
		if (hp <= 0) {
			Die();
		}
	}

	void Die () {
		dead = true;
		GameScript gameScript = (GameScript)Camera.main.GetComponent("GameScript");
		// One entry of drops is picked, 0 being none: {0, x, y, 0} drops nothing half the time.
		int drop = drops[Random.Range(0, drops.Length)];
		if (drop != 0) {
			gameScript.SpawnDroppedItem(drop, t.position);
		}
		// The credits (item 52) drop as one pickup, in the 11 ints that Init reads.
		if (credits > 0) {
			GameObject c = (GameObject)Network.Instantiate(Resources.Load("i"), t.position, Quaternion.identity, 0);
			c.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, new int[11] {52, credits, 0, 0, 0, 0, 0, 0, 0, 0, 0});
		}
		// The EXP comes out as QuestEXP pays it: the largest orb that leaves more than zero.
		int left = exp;
		while (left > 0) {
			int n = 7;
			while (n > 0 && left - orbValue[n] <= 0) {
				n--;
			}
			left -= orbValue[n];
			Network.Instantiate(Resources.Load("exp/exp" + n), t.position, Quaternion.identity, 0);
		}
		Menuu.characterStat[0]++;
		if (this is Azazel || this is Axelark || this is Creator || this is DemonScript || this is EffieBoss || this is QueenAge || this is RolandBoss || this is mfaust) {
			Menuu.characterStat[9]++;
		}
		// The story bosses' victories give each peer its allegiance reward.
		if (this is Creator) {
			Camera.main.GetComponent<NetworkView>().RPC("dVictCreator", RPCMode.All);
		} else if (this is mfaust) {
			Camera.main.GetComponent<NetworkView>().RPC("dVictMFaust", RPCMode.All);
		} else if (this is RolandBoss) {
			Camera.main.GetComponent<NetworkView>().RPC("dVictRoland", RPCMode.All);
		} else if (this is EffieBoss) {
			Camera.main.GetComponent<NetworkView>().RPC("dVictEffie", RPCMode.All);
		}
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Network.Destroy(gameObject);
	}

	/// <summary>
	/// The bosses send this when they turn to face left: the AudioSource's own clip.
	/// </summary>
	[RPC]
	void aud () {
		GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip, Menuu.soundLevel / 10f);
	}
}
