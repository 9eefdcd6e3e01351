/*
 * Drives a boss enemy whose Behavior coroutine runs only on the server while hp is above zero. On
 * each pass with a target, it turns e toward the target, rolls a random action, dashes toward the
 * target and/or starts a sword volley, and then clears moving after a 1 s wait. Update turns a
 * dash into velocity: while moving is set and knocking is not, it writes dir * spd on the server
 * each frame. The Swords RPC plays the attack animation on every peer, but only the server spawns
 * the meteors. Because the meteors are created with Network.Instantiate, they appear on every
 * peer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mfaust : EnemyScript {

	public AudioClip demonswordd;
	public AudioClip demonprojj;
	public GameObject wing1;
	public GameObject wing2;
	public Material wing11;
	public Material wing21;
	public GameObject head;
	public Material blackHead;
	float spd = 5;
	
	bool attacking;
	public GameObject [] particle = new GameObject[2];
	Vector3 dir;
	bool moving;

	
	/// <summary>
	/// These layer settings, the drop array and Initialize run on every peer. Only the behaviour
	/// loop is limited to the server.
	/// </summary>
	void Awake () {
		b.GetComponent<Animation>()["i"].layer = 0;
		b.GetComponent<Animation>()["a1"].layer = 1;
		b.GetComponent<Animation>()["a2"].layer = 1;
		drops = new int[3];
		Initialize (80000,40,9000,drops,9000);
		if (Network.isServer) {
			StartCoroutine(Behavior());
		}
	}

	/// <summary>
	/// Mirrors the facing step at the top of Behavior. It yaws e 180° when the target is to the
	/// right; otherwise it yaws e to 0 and broadcasts aud.
	/// </summary>
	[RPC]
	void EE () {
		if (target.transform.position.x > t.position.x) {
			e.transform.localRotation = Quaternion.Euler (0,180,0);
		} else {
			GetComponent<NetworkView>().RPC("aud", RPCMode.All);
			e.transform.localRotation = Quaternion.Euler (0,0,0);
		}
	}

	IEnumerator Behavior () {

		// The hp test happens once per pass, so a pass that has already started runs to the end
		// even if hp drops.
		while (hp > 0) {
			if (target != null) {
				if (target.transform.position.x > t.position.x) {
					e.transform.localRotation = Quaternion.Euler (0,180,0);
				} else {
					// aud is broadcast on every pass where the target is not to the right, not
					// only when the facing changes.
					GetComponent<NetworkView>().RPC("aud", RPCMode.All);
					e.transform.localRotation = Quaternion.Euler (0,0,0);
				}
				// The roll is 0–11. Rolls 0–2 (3 in 12) only dash. Rolls 3–9 (7 in 12) dash and
				// also send Swords. Rolls 10–11 (2 in 12) stop and send Swords.
				int roll = Random.Range(0,12);
				if (roll < 3) {
					yield return new WaitForSeconds(.5f);
					spd = 20;
					// Normalizing makes spd the only thing that sets speed. For example, an offset
					// of (30,40,0) becomes (0.6,0.8,0), which is (12,16,0) at spd 20.
					dir = target.transform.position - t.position;
					dir.Normalize();
					moving = true;	
				} else if (roll < 7) {
					yield return new WaitForSeconds(.5f);
					spd = 20;
					dir = target.transform.position - t.position;
					dir.Normalize();
					moving = true;	
					
					// dood is +1 when the target is to the right and -1 otherwise. It becomes the
					// f argument of Swords.
					int dood = 0;
					if (target.transform.position.x > t.position.x) {
						dood = 1;
					} else {
						dood = -1;
					}
					
					GetComponent<NetworkView>().RPC("Swords", RPCMode.All,dood);
					dir = target.transform.position - t.position;
					spd = 20;
					dir.Normalize();
					moving = true;	
					// Swords2 runs as its own coroutine. Its server part spends about 6.5 s
					// spawning meteors, while this pass ends after 3 s, so volleys from
					// consecutive passes can overlap.
					yield return new WaitForSeconds(2f);
				} else if (roll < 10) {
					yield return new WaitForSeconds(.5f);
					spd = 20;
					dir = target.transform.position - t.position;
					dir.Normalize();
					moving = true;	
					int dood = 0;
					if (target.transform.position.x > t.position.x) {
						dood = 1;
					} else {
						dood = -1;
					}
					dir = target.transform.position - t.position;
					spd = 20;
					dir.Normalize();
					moving = true;
					GetComponent<NetworkView>().RPC("Swords", RPCMode.All,dood);
					yield return new WaitForSeconds(2f);
				} else {
					int dood = 0;
					if (target.transform.position.x > t.position.x) {
						dood = 1;
					} else {
						dood = -1;
					}
					
					// moving is still false from the previous pass's reset, so Update does not
					// override this stop.
					r.velocity = new Vector3(0,0,0);
					GetComponent<NetworkView>().RPC("Swords", RPCMode.All,dood);
					yield return new WaitForSeconds(2f);
				}
			}
			yield return new WaitForSeconds(1);	
			// moving is cleared 1 s after the wait above. A dash therefore lasts about 1 s on
			// rolls 0–2 and about 3 s on rolls 3–9.
			moving = false;
		}
	}
	
	[RPC]
	void Swords (int f) {
		StartCoroutine (Swords2(f));
	}
	
	IEnumerator Swords2 (int f) {
		// The speed is reset to 1 before playing, so the clip always starts at normal speed.
		b.GetComponent<Animation>()["a1"].speed = 1;
		b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(1f);
		// Only the server plays the sword sound and spawns meteors; Network.Instantiate then
		// creates each meteor on every peer.
		if (Network.isServer) {
		
			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			// Each meteor appears 60 units above the boss at z 0 and is aimed at the target's
			// position at that moment. DontRequireReceiver keeps SendMessage from raising an error
			// if the prefab has no EnemySet.
			GameObject d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF1"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(1f);
			
			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			// The volley alternates meteorF1 and meteorF2, eight meteors in all, with 1 s gaps
			// after F1 and 0.5 s gaps after F2.
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF2"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(.5f);

			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF1"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(1f);
			
			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF2"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(.5f);

			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF1"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(1f);
			
			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF2"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(.5f);

			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF1"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(1f);
			
			GetComponent<AudioSource>().PlayOneShot(demonswordd, Menuu.soundLevel / 10.0f);
			d = (GameObject) Network.Instantiate (Resources.Load("proj/meteorF2"),new Vector3(t.position.x,t.position.y + 60,0), Quaternion.identity,0);
            d.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds(2f);
	}

	[RPC]
	void Bolt (int f) {
		StartCoroutine (Bolt2(f));
	}

	IEnumerator Bolt2 (int f) {
		yield return new WaitForSeconds(2f);
	}

	[RPC]
	void Summon (int f) {
		StartCoroutine (Summon2(f));
	}

	/// <summary>
	/// On every peer this plays a2 and, 1 s later, plays the summon sound. Only the server creates
	/// the summoned object, at the boss's position.
	/// </summary>
	IEnumerator Summon2 (int f) {
		b.GetComponent<Animation>().Play("a2");
		yield return new WaitForSeconds(1f);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/demonsl"), Menuu.soundLevel / 10.0f);
		if (Network.isServer) {
			
			Network.Instantiate (Resources.Load("e/demonsliver"),t.position, Quaternion.identity,0);
		}
	}

	void Update () {
		// Every frame on every peer, z is flattened to 0.
		t.position = new Vector3(t.position.x,t.position.y,0);
		if (Network.isServer) {
			// While knocking is set, the dash velocity is not written, so other velocity changes
			// take effect.
			if (target && moving && !knocking) {
				r.velocity = dir * spd;
			}
		}
	}
}
