/*
 * On trigger contact, forwards the stored heal amount: bubble, then prism, RPC it to all peers for
 * layers 8 and 26, otherwise layer 8 gets WardHeal or Bubblegum.
 */
using UnityEngine;

public class HealObj : MonoBehaviour {
	
	public bool isWard, isPrism, bubblegum, enigma, isBubble;
	
	int heal;
	bool init;

	void Set (int fth) {
		heal = fth;
		init = true;
	}
	
	void OnTriggerEnter (Collider c) {
		if (isBubble) {
			if (c.gameObject.layer == 8 || c.gameObject.layer == 26) {
				c.gameObject.GetComponent<NetworkView>().RPC("Bubble2", RPCMode.All, heal);
			}
		} else if (isPrism) {
			if (c.gameObject.layer == 8 || c.gameObject.layer == 26) {
				c.gameObject.GetComponent<NetworkView>().RPC("Prism2", RPCMode.All, heal);
			}
		} else {
			if (c.gameObject.layer == 8) {
				// Enigma overwrites heal with 1, which persists for later contacts.
				if (enigma) {
					heal = 1;
				}
				if (!bubblegum) {
					c.gameObject.SendMessage("WardHeal", heal);
				} else {
					c.gameObject.SendMessage("Bubblegum");
				}
			}
		}
	}
}
