/*
 * Controls a boss enemy built on EnemyScript. On the server, Behavior loops while hp is above
 * zero: it faces the target and rolls one of four actions, and Update turns the chosen dir and spd
 * into velocity while moving is set. Attacks are broadcast by RPC to every peer, so each peer
 * plays the animation and sound and spawns its own local swords or bolts. Summon creates its
 * minion only on the server through Network.Instantiate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
public class QueenAge : EnemyScript
{

	public AudioClip demonswordd;
	public AudioClip demonprojj;
	public GameObject[] particle = new GameObject[2];
	public GameObject wing1;

	public GameObject wing2;

	public Material wing11;

	public Material wing21;

	public GameObject head;

	public Material blackHead;

	private bool attacking;


	private Vector3 dir;

	private bool moving;

	/// <summary>
	/// Speed of the current move; Behavior sets 12, 15 or 20 before moving.
	/// </summary>
	private float spd = 10f;

	
	private void Awake()
	{
		// Idle is on layer 0 and both attack clips on layer 1, so an attack takes priority over
		// idle while it plays.
		this.b.GetComponent<Animation>()["i"].layer = 0;
		this.b.GetComponent<Animation>()["a1"].layer = 1;
		this.b.GetComponent<Animation>()["a2"].layer = 1;
		this.drops = new int[3];
		// drops is a new three-slot array of zeros passed to the base setup.
		base.Initialize(1000000, 85, 6000, this.drops, 6000);
		if (Network.isServer)
		{
			// Only the server chooses actions; clients follow through the RPCs.
			base.StartCoroutine(this.Behavior());
		}
	}
	
	[RPC]
	private void EE()
	{
		// Same facing rule as the start of each Behavior pass, exposed as an RPC.
		if (this.target.transform.position.x > this.t.position.x)
		{
			this.e.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		}
		else
		{
			base.GetComponent<NetworkView>().RPC("aud", RPCMode.All, new object[0]);
			this.e.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
	}
	
	private IEnumerator Behavior()
	{
		// With no target, a pass only waits 1s.
		while (this.hp > 0)
		{
			if (this.target != null)
			{
				// Rotation is 180 about Y when the target is to the right; otherwise it is 0 and
				// aud is broadcast.
				if (this.target.transform.position.x > this.t.position.x)
				{
					this.e.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
				}
				else
				{
					base.GetComponent<NetworkView>().RPC("aud", RPCMode.All, new object[0]);
					this.e.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
				// Range(0, 12) gives 0..11: 0-2 charge (3 in 12), 3-6 swords (4 in 12), 7-9 bolts
				// (3 in 12), 10-11 summon (2 in 12).
				int seq = UnityEngine.Random.Range(0, 12);
				if (seq < 3)
				{
					// Charge: after 0.5s it aims at the target's current spot, at speed 20 one
					// time in 4 and 15 otherwise, and moves for the 1s until the pass ends.
					yield return new WaitForSeconds(0.5f);
					if (UnityEngine.Random.Range(0, 4) == 0)
					{
						this.dir = this.target.transform.position - this.t.position;
						this.spd = 20f;
					}
					else
					{
						this.spd = 15f;
						this.dir = this.target.transform.position - this.t.position;
					}
					// Normalising makes spd the actual velocity magnitude in Update.
					this.dir.Normalize();
					this.moving = true;
				}
				else if (seq < 7)
				{
					int rando2;
					if (this.target.transform.position.x > this.t.position.x)
					{
						rando2 = 1;
					}
					else
					{
						rando2 = -1;
					}
					// The side is +1 when the target is to the right and -1 otherwise; the boss
					// advances at 12 for about 3s (2s here plus the closing 1s).
					base.GetComponent<NetworkView>().RPC("Swords", RPCMode.All, new object[]
					{
						rando2
					});
					this.dir = this.target.transform.position - this.t.position;
					this.spd = 12f;
					this.dir.Normalize();
					this.moving = true;
					yield return new WaitForSeconds(2f);
				}
				else if (seq < 10)
				{
					int rando;
					if (this.target.transform.position.x > this.t.position.x)
					{
						rando = 1;
					}
					else
					{
						rando = -1;
					}
					// Bolts are fired while the boss moves toward the target at 15.
					this.dir = this.target.transform.position - this.t.position;
					this.spd = 15f;
					this.dir.Normalize();
					this.moving = true;
					base.GetComponent<NetworkView>().RPC("Bolt", RPCMode.All, new object[]
					{
						rando
					});
					yield return new WaitForSeconds(2f);
				}
				else
				{
					int rando3;
					if (this.target.transform.position.x > this.t.position.x)
					{
						rando3 = 1;
					}
					else
					{
						rando3 = -1;
					}
					// Velocity is zeroed and moving is still false from the previous pass, so the
					// boss holds still while summoning.
					this.r.velocity = new Vector3(0f, 0f, 0f);
					base.GetComponent<NetworkView>().RPC("Summon", RPCMode.All, new object[]
					{
						rando3
					});
					yield return new WaitForSeconds(2f);
				}
			}
			yield return new WaitForSeconds(1f);
			// Each move lasts only until the end of its pass.
			this.moving = false;
		}
		yield break;
	}
	
	[RPC]
	private void Swords(int f)
	{
		base.StartCoroutine(this.Swords2(f));
	}
	
	private IEnumerator Swords2(int f)
	{
		// Each peer plays a1 forward, then after 1s drops six swords 0.5s apart, 15 units above
		// the boss, each told side f through Sett.
		this.b.GetComponent<Animation>()["a1"].speed = 1f;
		this.b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(1f);
		// Volume is soundLevel / 10, so 7 gives 0.7.
		base.GetComponent<AudioSource>().PlayOneShot(this.demonswordd, Menuu.soundLevel / 10f);
		GameObject firstSword = (GameObject)Instantiate(Resources.Load("haz/queenSword"), new Vector3(this.t.position.x, this.t.position.y + 15f, 0f), Quaternion.identity);
		firstSword.SendMessage("Sett", f);
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonswordd, Menuu.soundLevel / 10f);
		GameObject sword = (GameObject)Instantiate(Resources.Load("haz/queenSword"), new Vector3(this.t.position.x, this.t.position.y + 15f, 0f), Quaternion.identity);
		sword.SendMessage("Sett", f);
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonswordd, Menuu.soundLevel / 10f);
		sword = (GameObject)Instantiate(Resources.Load("haz/queenSword"), new Vector3(this.t.position.x, this.t.position.y + 15f, 0f), Quaternion.identity);
		sword.SendMessage("Sett", f);
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonswordd, Menuu.soundLevel / 10f);
		sword = (GameObject)Instantiate(Resources.Load("haz/queenSword"), new Vector3(this.t.position.x, this.t.position.y + 15f, 0f), Quaternion.identity);
		sword.SendMessage("Sett", f);
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonswordd, Menuu.soundLevel / 10f);
		sword = (GameObject)Instantiate(Resources.Load("haz/queenSword"), new Vector3(this.t.position.x, this.t.position.y + 15f, 0f), Quaternion.identity);
		sword.SendMessage("Sett", f);
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonswordd, Menuu.soundLevel / 10f);
		sword = (GameObject)Instantiate(Resources.Load("haz/queenSword"), new Vector3(this.t.position.x, this.t.position.y + 15f, 0f), Quaternion.identity);
		sword.SendMessage("Sett", f);
		yield return new WaitForSeconds(2f);
		yield break;
	}
	
	[RPC]
	private void Bolt(int f)
	{
		base.StartCoroutine(this.Bolt2(f));
	}
	
	private IEnumerator Bolt2(int f)
	{
		// Negative speed starting at the clip's end plays a1 backwards.
		this.b.GetComponent<Animation>()["a1"].speed = -1f;
		this.b.GetComponent<Animation>()["a1"].time = this.b.GetComponent<Animation>()["a1"].length;
		this.b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(0.6f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonprojj, Menuu.soundLevel / 10f);
		GameObject firstBolt = (GameObject)Instantiate(Resources.Load("proj/queenProj"), new Vector3(this.t.position.x, this.t.position.y, 0f), Quaternion.identity);
		// Aims at a point 5 units to side f, so Projectile.SetDemon sends each of the four bolts
		// horizontally.
		firstBolt.SendMessage("SetDemon", new Vector3(this.t.position.x + f * 5f, this.t.position.y, 0f));
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonprojj, Menuu.soundLevel / 10f);
		GameObject bolt = (GameObject)Instantiate(Resources.Load("proj/queenProj"), new Vector3(this.t.position.x, this.t.position.y, 0f), Quaternion.identity);
		bolt.SendMessage("SetDemon", new Vector3(this.t.position.x + f * 5f, this.t.position.y, 0f));
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonprojj, Menuu.soundLevel / 10f);
		bolt = (GameObject)Instantiate(Resources.Load("proj/queenProj"), new Vector3(this.t.position.x, this.t.position.y, 0f), Quaternion.identity);
		bolt.SendMessage("SetDemon", new Vector3(this.t.position.x + f * 5f, this.t.position.y, 0f));
		yield return new WaitForSeconds(0.5f);
		base.GetComponent<AudioSource>().PlayOneShot(this.demonprojj, Menuu.soundLevel / 10f);
		bolt = (GameObject)Instantiate(Resources.Load("proj/queenProj"), new Vector3(this.t.position.x, this.t.position.y, 0f), Quaternion.identity);
		bolt.SendMessage("SetDemon", new Vector3(this.t.position.x + f * 5f, this.t.position.y, 0f));
		yield return new WaitForSeconds(2f);
		yield break;
	}
	
	[RPC]
	private void Summon(int f)
	{
		base.StartCoroutine(this.Summon2(f));
	}
	
	private IEnumerator Summon2(int f)
	{
		this.b.GetComponent<Animation>().Play("a2");
		yield return new WaitForSeconds(1f);
		base.GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/queenS"), Menuu.soundLevel / 10f);
		// Sound and animation play everywhere, but only the server spawns, giving one networked
		// minion per cast.
		if (Network.isServer)
		{
			Network.Instantiate(Resources.Load("e/queenSliver"), this.t.position, Quaternion.identity, 0);
		}
		yield break;
	}
	
	private void Update()
	{
		// Keeps the boss on the z = 0 plane every frame.
		this.t.position = new Vector3(this.t.position.x, this.t.position.y, 0f);
		// Velocity is set only on the server, with a target, while moving is set and knocking is
		// false.
		if (Network.isServer && this.target && this.moving && !this.knocking)
		{
			this.r.velocity = this.dir * this.spd;
		}
	}
	
}
