/*
 * Deals damage on trigger contact: when flagged good and locally owned it sends a damage payload
 * built from GameScript stats to layer 9 or 28 objects, and it also damages and afflicts locally
 * owned layer 8 objects.
 */
using UnityEngine;

public class HazardScript : MonoBehaviour {
	
	public bool noKK, noK, isMagma, isChain;
	public int isPoison, isFrost, isBurn, isConfuse, isSilence, isPetrify;
	public bool isPhoton;
	
	public bool isGood;
	public int damage;
	
	GameScript gameScript;
	
	void Set (int a) {
		damage = a;
	}
	
	void Awake() {
		if (isGood) {
			if (GetComponent<NetworkView>().isMine) {
				gameScript = (GameScript) Camera.main.GetComponent("GameScript");
				print("got it");
			}
		}
	}
	
	void OnTriggerEnter (Collider c) {
		if (isGood) {
			if (c.gameObject.layer == 9 || c.gameObject.layer == 28) {
				if (GetComponent<NetworkView>().isMine) {
					int aFinalK = 0;
					float[] TX;
					// TX[0] is the amount and TX[1] the player's x; noKK adds stats 0 and 4, noK
					// counts stat 1 twice, otherwise stat 1 alone because aFinalK stays 0.
					if (noKK) {
						aFinalK = gameScript.GetFinalStat(4);
						TX = new float[] {gameScript.GetFinalStat(0) + aFinalK, MenuScript.player.transform.position.x};
					} else if (noK) {
						aFinalK = gameScript.GetFinalStat(1);
						TX = new float[] {gameScript.GetFinalStat(1) + aFinalK, MenuScript.player.transform.position.x};
					} else {
						TX = new float[] {gameScript.GetFinalStat(1) + aFinalK, MenuScript.player.transform.position.x};
					}
					if (!isPhoton) {
						TX[1] = -100;
					}
					if (isMagma) {
						TX[0] = gameScript.GetFinalStat(4);
					} else if (isChain) {
						TX[0] = gameScript.GetFinalStat(1) * 2;
						GetComponent<AudioSource>().PlayOneShot((AudioClip) Resources.Load("Au/chain1"), Menuu.soundLevel/10f);
					}
					// The server calls TD directly and sends K only for magma or chain, while
					// clients send TD to the server by RPC and always send K locally.
					if (Network.isServer) {
						c.gameObject.SendMessage("TD", TX);
						if (isMagma || isChain) {
							c.gameObject.SendMessage ("K", MenuScript.player.transform.position.x, SendMessageOptions.DontRequireReceiver);
						}
					} else {
						c.gameObject.GetComponent<NetworkView>().RPC ("TD", RPCMode.Server, TX);
						c.gameObject.SendMessage ("K", MenuScript.player.transform.position.x, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		if (c.gameObject.layer == 8) {
			if (c.GetComponent<NetworkView>().isMine) {
				// Damage grows by 6 per challenge level, so damage 10 at level 2 sends 22.
				c.SendMessage("TD", damage + GameScript.challengeLevel * 6);
				c.SendMessage("K", transform.position.x);
				if (isPoison > 0) {
					c.gameObject.SendMessage("POI", isPoison);
				}
				if (isFrost > 0) {
					c.gameObject.SendMessage("FRO", isFrost);
				}
				// Poison and frost stack with others, but only the first positive of burn,
				// confuse, silence and petrify applies.
				if (isBurn > 0) {
					c.gameObject.SendMessage("BUR", isBurn);
				} else if (isConfuse > 0) {
					c.gameObject.SendMessage("CON", isConfuse);
				} else if (isSilence > 0) {
					c.gameObject.SendMessage("SIL", isSilence);
				} else if (isPetrify > 0) {
					c.gameObject.SendMessage("PET", isPetrify);
				}
			}
		}
	}
}
