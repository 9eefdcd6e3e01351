/*
 * Runs a one-time relic pickup. Only the server keeps the collider, and the first touch from layer
 * 8 or 26 broadcasts Anim to every peer. Each peer plays the sound and animation, spawns the text
 * and calls gamescript.Relic; the server then moves the relic away and removes it over the
 * network.
 */
using UnityEngine;
using System.Collections;

public class RelicScript : MonoBehaviour {
	public GameObject e, b, shine;
	GameScript gamescript;
	bool activated;
	// Use this for initialization
	void Awake () {
		b.GetComponent<Animation>()["a"].speed = 0.6f;
		gamescript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
		if (!Network.isServer) {
			GetComponent<Collider>().enabled = false;
		}
	}
	void OnTriggerEnter(Collider c){
		if (Network.isServer)
		if (c.gameObject.layer == 8||
		    c.gameObject.layer == 26) {
			// activated ensures later touches do not replay the pickup.
			if (!activated){
			activated = true;
			GetComponent<NetworkView>().RPC("Anim",RPCMode.All);
			}
		}
	}


	[RPC]
	void Anim(){
		GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/relic"),Menuu.soundLevel/10f);
		StartCoroutine (AnimN ());
		GameObject readables = (GameObject)Instantiate(Resources.Load("txtRelic"),transform.position,Quaternion.identity);
	}
	IEnumerator AnimN(){
		b.GetComponent<Animation>().Stop();
		b.GetComponent<Animation>().Play("a");
		shine.SetActive(true);
		// Runs on every peer, since Anim is sent to all.
		gamescript.Relic();
		yield return new WaitForSeconds(2.5f);
		e.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.5f);
		// Only the server removes the networked object, clearing buffered RPCs first.
		if (Network.isServer) {
		transform.position = new Vector3(0,500,0);
		yield return new WaitForSeconds(2f);
		Network.RemoveRPCs (GetComponent<NetworkView>().viewID);
		Network.Destroy(gameObject);
		}
	}
}
