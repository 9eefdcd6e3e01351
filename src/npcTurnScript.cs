/*
 * Runs an NPC that faces the player each frame, or, with randomTurn, flips on a random timer that
 * runs on the server. Under set allegiance conditions it switches to its corpse.
 */
using UnityEngine;
using System.Collections;

public class npcTurnScript : MonoBehaviour {
	public GameObject corpse;
	public bool isRingabolt;
	public bool randomTurn;
	public Transform e;
	Transform t;
	Transform p;

	void Awake () {
		// When these conditions hold, Dead runs on the server, either directly or through an RPC.
		// It then broadcasts the buffered Dead2 to every peer.
		if (isRingabolt && Menuu.curAllegiance == 1 && GameScript.allegianceQuest >= 7) {
			if (Network.isServer) {
				Dead ();
			} else {
				GetComponent<NetworkView>().RPC("Dead", RPCMode.Server);
			}
		}
		t = transform;
		if (randomTurn && Network.isServer) {
			StartCoroutine(RandomTurn());
		}
	}

	void Assassinate () {
		GetComponent<NetworkView>().RPC("Dead2", RPCMode.AllBuffered);
	}

	[RPC]
	void Dead () {
		GetComponent<NetworkView>().RPC("Dead2", RPCMode.AllBuffered);
	}
	
	[RPC]
	void Dead2 () {
		e.gameObject.SetActive(false);
		corpse.SetActive(true);
		// The rename happens on every peer that runs Dead2.
		gameObject.name = "NPCRingabolt2";
	}

	IEnumerator RandomTurn () {
		while(true) {
			// This reads the quaternion's y component, not an angle. It is 0 at identity and
			// nonzero at a 180° yaw, so each pass flips the facing.
			if (e.rotation.y != 0) {
				e.rotation = Quaternion.Euler(0,0,0);
			} else {
				e.rotation = Quaternion.Euler(0,180,0);
			}
			// Integers 2–9 times 0.5 give waits of 1 to 4.5 s.
			yield return new WaitForSeconds(Random.Range(2,10) * .5f);
		}
	}

	void Update () {
		if (MenuScript.player) {
			if (randomTurn) {
			} else {
				if (MenuScript.player.transform.position.x > t.position.x) {
					e.rotation = Quaternion.Euler(0,180,0);
				} else {
					e.rotation = Quaternion.Euler(0,0,0);
				}
			}
		}
	}
}
