/*
 * Drives a boss enemy whose attack loop runs only on the server and sends each chosen attack to
 * every peer by RPC. Behavior picks a random move on each pass and sets the shared dir, spd and
 * moving fields. On the server, Update turns those fields into r.velocity. The Swords, Bolt and
 * Summon RPCs start local coroutines on every peer that play animation and sound and spawn local
 * hazards or projectiles. Summoned enemies are network-instantiated by the server alone. Awake
 * sets the animation layers and, on the server only, starts the loop.
 */
using UnityEngine;
using System.Collections;

public class Creator : EnemyScript
{
		private bool attacking = false;
		private Vector3 dir;
		private bool moving = false;
		public AudioClip demonswordd;
		public AudioClip demonprojj;
		public GameObject[] particle = new GameObject[2];
		public GameObject wing1;
		public GameObject wing2;
		public Material wing11;
		public Material wing21;
		public GameObject head;
		public Material blackHead;
		/// <summary>
		/// Speed that Update multiplies into dir; Behavior overwrites it for each move, with values
		/// from 5 up to 18.
		/// </summary>
		private float  spd  =  5;

		void Awake() 
		{
			// Clips a1 and a2 sit on layer 1, above i on layer 0, so an attack clip overrides i
			// while it plays and i carries on underneath afterwards.
			b.GetComponent<Animation>()["i"].layer = 0;
			b.GetComponent<Animation>()["a1"].layer = 1;
			b.GetComponent<Animation>()["a2"].layer = 1;
			drops = new int[3];
			Initialize(100000, 70, 8000, drops, 10000);
			// Only the server runs the decision loop; clients act only when its RPCs arrive.
			if(Network.isServer)
			{
				StartCoroutine(Behavior());
			}
		}
		
		/// <summary>
		/// Faces e toward the target by x: 180 degrees about y when the target is to the right, 0
		/// otherwise, and in the 0 case it also sends aud to all peers.
		/// </summary>
		[RPC] void EE ()
		{
				if (target.transform.position.x > t.position.x) 
				{
							e.transform.localRotation  = Quaternion.Euler(0, 180, 0);
				}
				else
				{
							GetComponent<NetworkView>().RPC("aud", RPCMode.All);
							e.transform.localRotation  = Quaternion.Euler(0, 0, 0);
				}
		}
 		IEnumerator Behavior()
		{
				// Loops until hp is zero or below. Each pass ends with a 1 s wait, after which
				// moving is cleared, so every movement set in a pass lasts until that point.
				while(hp > 0)
				{
						// With no target the pass only waits, keeping the loop alive until a
						// target is set.
						if(target != null)
						{
							if (target.transform.position.x > t.position.x) 
							{
										e.transform.localRotation  = Quaternion.Euler(0, 180, 0);
							}
							else
							{
										GetComponent<NetworkView>().RPC("aud", RPCMode.All);
										e.transform.localRotation  = Quaternion.Euler(0, 0, 0);
							}
									// roll is 0 to 11: 0-2 (3 in 12) dash, 3-6 (4 in 12) swords,
									// 7-9 (3 in 12) bolt, 10-11 (2 in 12) summon. For example,
									// roll 8 fails both roll < 3 and roll < 7 and lands in the
									// bolt branch.
									int roll = UnityEngine.Random.Range(0, 12);
									if(roll < 3)
									{

										yield return new WaitForSeconds(0.5f);
										// One time in five the dash uses speed 14, otherwise 18.
										// The direction is taken after the 0.5 s wait, so it aims
										// at where the target is by then.
										if(UnityEngine.Random.Range(0, 5) == 0)
										{
											spd = 14;
											dir = (target.transform.position - t.position);
										}
										else
										{
											spd = 18;
											dir = (target.transform.position - t.position);
										}
										// Normalized so that spd alone sets the speed in Update; a
										// zero vector, with the target right on the boss, stays
										// zero.
										dir.Normalize();
										moving = true;
									}
									else if(roll < 7)
									{
										yield return new WaitForSeconds(0.5f);
										if(UnityEngine.Random.Range(0, 5) == 0)
										{
											spd = 18;
											dir = (target.transform.position - t.position);
										}
										else
										{
											spd = 10;
											dir = (target.transform.position - t.position);
										}
										dir.Normalize();
										moving = true;

										// dood is +1 when the target is to the right and -1
										// otherwise, including equal x; each peer's coroutine aims
										// with it.
										int dood = 0;
										if(target.transform.position.x > t.position.x)
										{
											dood = 1;
										}
										else
										{
											dood = -1;
										}
										// RPCMode.All runs Swords on the server too, so every peer
										// spawns its own sword hazards locally.
										GetComponent<NetworkView>().RPC("Swords", RPCMode.All, dood);
										// The approach is then aimed again and slowed to 5, and it
										// is held through the 2 s wait plus the 1 s wait that
										// closes the loop.
										dir = (target.transform.position - t.position);
										spd = 5;
										dir.Normalize();
										moving = true;
										yield return new WaitForSeconds(2.0f);
									}
									else if(roll < 10)
									{

										yield return new WaitForSeconds(0.5f);
										if(UnityEngine.Random.Range(0, 5) == 0)
										{
											spd = 8;
											dir = (target.transform.position - t.position);
										}
										else
										{
											spd = 8;
											dir = (target.transform.position - t.position);
										}
										dir.Normalize();
										moving = true;

										int dood = 0;
										if(target.transform.position.x > t.position.x)
										{
											dood = 1;
										}
										else
										{
											dood = -1;
										}
										dir = (target.transform.position - t.position);
										spd = 8;
										dir.Normalize();
										moving = true;
										// Sent after the movement is set, so the boss keeps
										// drifting at speed 8 while each peer runs Bolt2.
										GetComponent<NetworkView>().RPC("Bolt", RPCMode.All, dood);
										yield return new WaitForSeconds(2.0f);
									}
									else
									{
										int dood = 0;
										if(target.transform.position.x > t.position.x)
										{
											dood = 1;
										}
										else
										{
											dood = -1;
										}
												// This stop holds because moving is already false
												// here, having been cleared at the end of every
												// earlier pass.
												r.velocity = new Vector3(0,0,0);
												GetComponent<NetworkView>().RPC("Summon", RPCMode.All,dood);
												yield return new WaitForSeconds(2.0f);
									}		
						}
						yield return new WaitForSeconds(1.0f);
						moving = false;
				}
		}
		[RPC] void Swords(int f)
		{
				StartCoroutine(Swords2(f));
		}
		IEnumerator Swords2(int f)
		{
				b.GetComponent<Animation>()["a1"].speed = -1;
				b.GetComponent<Animation>()["a1"].time = b.GetComponent<Animation>()["a1"].length; 
				b.GetComponent<Animation>().Play("a1");
				b.GetComponent<Animation>()["a1"].speed = 1;
				b.GetComponent<Animation>().Play("a1");
				// The first sword appears 1 s after the animation starts and six more follow at
				// 0.5 s steps, seven in all, each 15 units above the boss.
				yield return new WaitForSeconds(1f);
				// Volume is soundLevel divided by 10, so a level of 5 plays at 0.5.
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				GameObject gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				// Sett hands the +1/-1 side to the new sword so it can pick its launch angle.
				gg.SendMessage("Sett", f);
								yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
								yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
								yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
								yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
								yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
								yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/creatorsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
				yield return new WaitForSeconds(2);
		}
		[RPC] void Bolt(int f)
		{
				StartCoroutine(Bolt2(f));
		}
		IEnumerator Bolt2(int f)
		{
				b.GetComponent<Animation>()["a1"].speed = 1;
				b.GetComponent<Animation>().Play("a1");
				// The projectile is fired 0.6 s into the a1 clip.
				yield return new WaitForSeconds(0.6f);
				GetComponent<AudioSource>().PlayOneShot(demonprojj, Menuu.soundLevel / 10f);
				GameObject gg = (GameObject)Instantiate(Resources.Load("proj/creatorProj"), new Vector3(t.position.x,t.position.y,0), Quaternion.identity);
				// SetDemon receives a point 5 units to the target's side: with the boss at x 10
				// and f -1, the point is (5, y, 0).
				gg.SendMessage("SetDemon", new Vector3(t.position.x + f*5,t.position.y,0));
				yield return new WaitForSeconds(2);
		}
		[RPC] void Summon(int f)
		{
			StartCoroutine(Summon2(f));
		}
		IEnumerator Summon2(int f)
		{
			b.GetComponent<Animation>().Play("a2");
			yield return new WaitForSeconds(1f);
			GetComponent<AudioSource>().PlayOneShot( (AudioClip)Resources.Load("Au/creatorS"), Menuu.soundLevel / 10f);
			// Range(0, 3) returns 0, 1 or 2, so each enemy type has a one in three chance.
			int a = UnityEngine.Random.Range(0, 3);
			if(a == 0)
			{
					// Only the server spawns, and Network.Instantiate replicates the enemy to
					// clients, so one enemy appears rather than one per peer.
					if(Network.isServer)
					{
						Network.Instantiate(Resources.Load("e/cthu"),t.position,Quaternion.identity, 0);
					}
			}
			else if(a == 1)
			{
					if(Network.isServer)
					{
						Network.Instantiate(Resources.Load("e/guardian"),t.position,Quaternion.identity, 0);
					}
			}
			else if(a == 2)
			{
					if(Network.isServer)
					{
						Network.Instantiate(Resources.Load("e/experiment"),t.position,Quaternion.identity, 0);
					}
			}
		}
		void Update ()
		{
				// Pins z to 0 every frame on every peer, keeping the boss in the 2D plane.
				t.position = new Vector3(t.position.x, t.position.y, 0);
				if(Network.isServer)
				{
						// While knocking is set, or when not moving, Update leaves r.velocity as
						// it is.
						if(target && moving && !knocking)
						{
							r.velocity = dir * spd;
						}
				}

		}
}
