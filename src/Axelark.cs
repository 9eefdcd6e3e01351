/*
 * Boss whose server-side Behavior loop faces the target, picks a random move about once every few
 * seconds and drives movement. Moves are broadcast as RPCs so every peer plays the animation,
 * sound and local effects. Networked spawns happen only on the server. Update keeps the body on z
 * 0 and, on the server, applies the chosen direction and speed while moving is set.
 */
using MonoBehaviour = UnityEngine.MonoBehaviour;
using RPC=UnityEngine.RPC;
using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using Application = UnityEngine.Application;
using Screen = UnityEngine.Screen;
using GUIStyle = UnityEngine.GUIStyle;
using Rect = UnityEngine.Rect;
using GUIContent = UnityEngine.GUIContent;
using FontStyle = UnityEngine.FontStyle;
using GUI = UnityEngine.GUI;
using GUILayout = UnityEngine.GUILayout;
using Time = UnityEngine.Time;
using Vector3 = UnityEngine.Vector3;
using GameObject = UnityEngine.GameObject;
using AudioClip = UnityEngine.AudioClip;
using Material = UnityEngine.Material;
using Network = UnityEngine.Network;
using RPCMode = UnityEngine.RPCMode;
using NetworkView = UnityEngine.NetworkView;
using Quaternion = UnityEngine.Quaternion;
using WaitForSeconds = UnityEngine.WaitForSeconds;
using AudioSource = UnityEngine.AudioSource;
using Animation = UnityEngine.Animation;
using Resources = UnityEngine.Resources;

public class Axelark : EnemyScript {
public GameObject hazobj;
public AudioClip demonswordd;
public AudioClip demonprojj;
public GameObject wing1;
public GameObject wing2;

public Material wing11;
public Material wing21;
public GameObject head;
public Material blackHead;
	void Awake(){
		// Attacks a1 and a2 sit on layer 1, above idle on layer 0, so they play over the idle
		// loop.
		b.GetComponent<Animation>()["i"].layer = 0;
		b.GetComponent<Animation>()["a1"].layer = 1;
		b.GetComponent<Animation>()["a2"].layer = 1;

		drops = new int[]{0,0,0};Initialize (300000, 50, 6000, drops, 6000);

		if(Network.isServer){
			// Only the server decides moves; clients follow through RPCs.
			StartCoroutine(Behavior());}
	}
	bool attacking = false;
	Vector3 dir;
	[RPC]
	void EE(){
		// Same facing rule as Behavior: a target to the right turns the model 180 degrees.
		if(target.transform.position.x > t.position.x)
		{
			e.transform.localRotation = Quaternion.Euler(0, 180, 0);
		}
		else{
		GetComponent<NetworkView>().RPC("aud", RPCMode.All);
			e.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
	}
	/// <summary>
	/// True for about 4.5 seconds while the sword attack plays. Facing changes and new attack RPCs
	/// are skipped during that time.
	/// </summary>
	bool swording = false;
	bool moving = false;
	float spd = 5;
	public GameObject[] particle = new GameObject[2];
	System.Collections.IEnumerator Behavior()
	{
		while(hp > 0){
		if(target != null){
		
		if(!swording){
				// The aud RPC is sent only when the target is to the left.
				if(target.transform.position.x > t.position.x)
				{
					e.transform.localRotation = Quaternion.Euler(0, 180, 0);
				}
				else{
				GetComponent<NetworkView>().RPC("aud", RPCMode.All);
					e.transform.localRotation = Quaternion.Euler(0, 0, 0);
				}
			}
		// Out of 13 values, 0 to 2 give a dash (3/13), 3 to 8 swords (6/13), 9 to 11 bolts (3/13)
		// and 12 a summon (1/13).
		int a = UnityEngine.Random.Range(0, 13);
		if(a < 3){
			yield return new WaitForSeconds(0.5f);
			// One dash in four creeps at speed 1; the rest rush at speed 20.
			if(UnityEngine.Random.Range(0, 4) == 0){
				dir = (target.transform.position) - t.position;spd = 1f;}
				else{
				spd = 20;
			dir = (target.transform.position) - t.position;}
			dir.Normalize();moving = true;
		}else if(a < 9){
			// dood is +1 for a target on the right and -1 for one on the left, and it is passed to
			// the move.
			int dood = 0;
			if(target.transform.position.x > t.position.x){
				dood = 1;
			}
			else{
				dood = -1;
			}
			// The boss stops while the swords begin, then drifts toward the target at speed 5.
			spd = 1f;
			r.velocity = new Vector3(0 , 0 , 0);
			if(!swording){
			GetComponent<NetworkView>().RPC("Swords", RPCMode.All, dood);}
			dir = (target.transform.position) - t.position;
			spd = 5;
			dir.Normalize();moving = true;
		yield return new WaitForSeconds(2);
		}
		else if(a < 12){
			int dood = 0;
			if(target.transform.position.x > t.position.x){
				dood = 1;
			}
			else{
				dood = -1;
			}
			dir = (target.transform.position) - t.position;
			spd = 8f;
			dir.Normalize();moving = true;
			if(!swording){GetComponent<NetworkView>().RPC("Bolt", RPCMode.All, dood);}
		yield return new WaitForSeconds(2);
		
		}
		else{
			int dood = 0;
			if(target.transform.position.x > t.position.x){
				dood = 1;
			}
			else{
				dood = -1;
			}
			r.velocity = new Vector3(0 , 0 , 0);
			if(!swording){
			GetComponent<NetworkView>().RPC("Summon", RPCMode.All, dood);}
		yield return new WaitForSeconds(2);
		}
		}
		// This wait also runs when there is no target, so the loop checks about once a second
		// instead of spinning.
		yield return new WaitForSeconds(1);	
		// Every pass ends by stopping, so any movement lasts only until the pass's last wait.
		moving = false;}
	}[RPC]
	void Swords(int f){StartCoroutine(Swords2(f));}
	System.Collections.IEnumerator Swords2(int f)
	{
				swording = true;
				GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/axelarkB") as AudioClip, Menuu.soundLevel / 10);
		// a1 slowed to 0.7 while the one-second windup plays.
		b.GetComponent<Animation>()["a1"].speed = 0.7f;
		yield return new WaitForSeconds(1);
		b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10);
		// The hazard object stays active for 3 seconds.
		hazobj.SetActive(true);
		yield return new WaitForSeconds(3);
		hazobj.SetActive(false);
		swording = false;
	}
	[RPC]
	void Bolt(int f){StartCoroutine(Bolt2(f));}
	System.Collections.IEnumerator Bolt2(int f)
	{
		
		GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/axelarkBB") as AudioClip, Menuu.soundLevel / 10);
		// a1 runs backwards from its end, because speed is -1 and time is set to the clip length.
		b.GetComponent<Animation>()["a1"].speed = -1;
		b.GetComponent<Animation>()["a1"].time = b.GetComponent<Animation>()["a1"].length;
		b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(0.6f);
		GetComponent<AudioSource>().PlayOneShot(demonprojj, Menuu.soundLevel / 10);
		// A local projectile is made on each peer, since the RPC goes to all; only its aim is
		// passed, through SetDemon.
		GameObject gg = (GameObject)Instantiate(Resources.Load("proj/axelarkProj"), new Vector3(t.position.x, t.position.y, 0), Quaternion.identity);
		// The aim point is 5 units to the side given by f at the boss's height; for f = -1 and x =
		// 10 it is x 5.
		gg.SendMessage("SetDemon", new Vector3(t.position.x + (f * 5), t.position.y, 0));
yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot(demonprojj, Menuu.soundLevel / 10);
		gg = (GameObject)Instantiate(Resources.Load("proj/axelarkProj"), new Vector3(t.position.x, t.position.y, 0), Quaternion.identity);
		gg.SendMessage("SetDemon", new Vector3(t.position.x + (f * 5), t.position.y, 0));
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot(demonprojj, Menuu.soundLevel / 10);
		gg = (GameObject)Instantiate(Resources.Load("proj/axelarkProj"), new Vector3(t.position.x, t.position.y, 0), Quaternion.identity);
		gg.SendMessage("SetDemon", new Vector3(t.position.x + (f * 5), t.position.y, 0));
		// Three projectiles are fired 0.5 seconds apart.
		yield return new WaitForSeconds(2);
	}
	[RPC]
	void Summon(int f){StartCoroutine(Summon2(f));}
	System.Collections.IEnumerator Summon2(int f)
	{
		
		b.GetComponent<Animation>().Play("a2");
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/rolball") as AudioClip, Menuu.soundLevel / 10);
		// Every peer plays the sound, but only the server instantiates the networked ball, so each
		// peer sees one copy.
		if(Network.isServer){
			Network.Instantiate(Resources.Load("e/axelarkBall"), t.position, Quaternion.identity, 0);
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/rolball") as AudioClip, Menuu.soundLevel / 10);
		if(Network.isServer){
			Network.Instantiate(Resources.Load("e/axelarkBall"), t.position, Quaternion.identity, 0);
		}
	}
	void Update () {
		
	// z is forced to 0 every frame on all peers, which keeps the boss on the play plane.
	t.position = new Vector3(t.position.x, t.position.y, 0);
		if(Network.isServer){
		if(target){
		// Movement is skipped during knockback; moving stays set, so the boss continues once the
		// knockback ends.
		if(moving == true && !knocking){
		r.velocity = dir * spd;}}
		}	
	}
}
