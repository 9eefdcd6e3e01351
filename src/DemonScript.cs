/*
 * Controls a boss that, once awakened and given a target, runs a server-side loop choosing between
 * repositioning, a sword volley, a projectile and a summon, and sends each attack by RPC. The loop
 * writes dir, spd and moving. Update applies them to r.velocity on the server under the same
 * awakened and target conditions. Attack RPCs run coroutines on every peer that toggle the
 * particle objects, play a1 or a2 and spawn local hazards. The summoned enemy is
 * network-instantiated by the server only.
 */
using UnityEngine;
using System.Collections;

public class DemonScript : EnemyScript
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
		private float  spd  =  5;

		void Awake() 
		{
				// DontRequireReceiver avoids an error when nothing on the camera handles Caiusing.
				Camera.main.SendMessage("Caiusing", SendMessageOptions.DontRequireReceiver);
				// a1 and a2 on layer 1 override i on layer 0 while they play.
				b.GetComponent<Animation>()["i"].layer = 0;
				b.GetComponent<Animation>()["a1"].layer = 1;
				b.GetComponent<Animation>()["a2"].layer = 1;
				drops = new int[3];
				Initialize(35000, 20, 6000, drops, 6000);
				if(Network.isServer)
				{
					StartCoroutine(Behavior());
				}
		}
		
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
				while(hp > 0)
				{
						// Until awakened is set, each pass only waits 1 s.
						if(awakened && target != null)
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
									// The roll splits 0-11 as 0-2 reposition, 3-6 swords, 7-9 bolt
									// and 10-11 summon.
									int roll = UnityEngine.Random.Range(0, 12);
									if(roll < 3)
									{

										yield return new WaitForSeconds(0.5f);
										// One time in four it closes in slowly at speed 3.
										// Otherwise it backs off at 8, since dir is then self
										// minus target.
										if(UnityEngine.Random.Range(0, 4) == 0)
										{
											dir = (target.transform.position - t.position);
											spd = 3;
										}
										else
										{
											spd = 8;
											dir = (t.position - target.transform.position);
										}
										dir.Normalize();
										moving = true;
									}
									else if(roll < 7)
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
										// All peers, the server included, spawn their own swords;
										// the boss meanwhile advances at 5 for the 2 s wait plus
										// the loop's final 1 s.
										GetComponent<NetworkView>().RPC("Swords", RPCMode.All, dood);
										dir = (target.transform.position - t.position);
										spd = 5;
										dir.Normalize();
										moving = true;
										yield return new WaitForSeconds(2.0f);
									}
									else if(roll < 10)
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
										dir = (target.transform.position - t.position);
										spd  =  8;
										dir.Normalize();
										moving = true;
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
										// moving was cleared at the end of the previous pass, so
										// Update will not overwrite this stop.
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
				// particle[1] shows only during the 1 s windup. Four swords then follow at 0.5 s
				// steps, each 15 units above the boss.
				particle[1].gameObject.SetActive(true);
				b.GetComponent<Animation>()["a1"].speed = 1;
				b.GetComponent<Animation>().Play("a1");
				yield return new WaitForSeconds(1f);
				particle[1].gameObject.SetActive(false);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				GameObject gg = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
                                yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
                                yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
                                yield return new WaitForSeconds(0.5f);
				GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10f);
				gg = (GameObject)Instantiate(Resources.Load("haz/demonsword"), new Vector3(t.position.x,t.position.y + 15,0), Quaternion.identity);
				gg.SendMessage("Sett", f);
                                yield return new WaitForSeconds(2);
		}
		[RPC] void Bolt(int f)
		{
				StartCoroutine(Bolt2(f));
		}
		IEnumerator Bolt2(int f)
		{
				particle[0].gameObject.SetActive(true);
				// Speed -1 with time set to the clip length plays a1 backwards from its end.
				b.GetComponent<Animation>()["a1"].speed = -1;
				b.GetComponent<Animation>()["a1"].time = b.GetComponent<Animation>()["a1"].length; 
				b.GetComponent<Animation>().Play("a1");

				yield return new WaitForSeconds(0.6f);
				GetComponent<AudioSource>().PlayOneShot(demonprojj, Menuu.soundLevel / 10f);
				GameObject gg = (GameObject)Instantiate(Resources.Load("proj/demonProj"), new Vector3(t.position.x,t.position.y,0), Quaternion.identity);
				// The target point is 5 units to the side given by f, level with the boss.
				gg.SendMessage("SetDemon", new Vector3(t.position.x + f*5,t.position.y,0));
				yield return new WaitForSeconds(2);
				// particle[0] stays on for the 0.6 s windup plus 2 s, then turns off.
				particle[0].gameObject.SetActive(false);
		}
		[RPC] void Summon(int f)
		{
				StartCoroutine(Summon2(f));
		}
		IEnumerator Summon2(int f)
		{
				particle[0].gameObject.SetActive(true);
				particle[1].gameObject.SetActive(true);
				b.GetComponent<Animation>().Play("a2");
				yield return new WaitForSeconds(1f);
				GetComponent<AudioSource>().PlayOneShot( (AudioClip)Resources.Load("Au/demonsl"), Menuu.soundLevel / 10f);
				// Spawned on the server only; Network.Instantiate replicates it, so one enemy
				// appears per summon.
				if(Network.isServer)
				{
					Network.Instantiate(Resources.Load("e/demonsliver"),t.position,Quaternion.identity, 0);
				}
				particle[0].gameObject.SetActive(false);
				particle[1].gameObject.SetActive(false);
		}
		void Update ()
		{
				t.position = new Vector3(t.position.x, t.position.y, 0);
				if(Network.isServer)
				{
						// Velocity is applied only while a target is set, the boss is awakened and
						// moving, and knocking is not set.
						if(target  && awakened && moving && !knocking)
						{
							r.velocity = dir * spd;
						}
				}

		}
}
