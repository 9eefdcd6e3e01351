/*
 * Runs a ranged enemy that waits until a layer-8 collider enters its trigger on the server, then
 * keeps that object as its target. The server's Attack coroutine checks once a second whether the
 * target is within 30 units on both x and y. If it is, it switches networkR2.mode to 3 for a 0.4 s
 * windup, sets it back to 2, and sends ShootBall to every peer with the target's position. Update
 * keeps e turned toward the target, except during a windup. Clients remove their Rigidbody, so
 * only the server keeps one.
 */
using UnityEngine;
using System.Collections;

public class WormyScript : EnemyScript {
	bool attacking = false;
	public GameObject headPos;
	GameObject slimeBall;

	void Awake () {
		networkR2 = (NetworkR2) gameObject.GetComponent("NetworkR2");
		if (Network.isServer) {
			// Integer Random.Range excludes its upper bound, so the two random slots are 0–2 and
			// 12–14.
			int [] drops2 = {0,Random.Range(0,3),Random.Range(12,15),0};
			Initialize(50,5,7,drops2,10);
			networkR2 = (NetworkR2) gameObject.GetComponent("NetworkR2");
		}
		// The idle clip sits on layer 0 and the other two clips on layer 1, so those two play over
		// idle. This runs on every peer.
		b.GetComponent<Animation>()["i"].layer = 0;
		b.GetComponent<Animation>()["a"].layer = 1;
		b.GetComponent<Animation>()["s"].layer = 1;
		if (Network.isClient) {
			Destroy(GetComponent("Rigidbody"));
			}
	}
	void Start () {
		if (Network.isServer) {
			StartCoroutine(Attack());
		}
	}

	/// <summary>
	/// This no-argument overload is the one invoked by name through the RPC in OnTriggerEnter. It
	/// is separate from the five-argument Initialize called in Awake.
	/// </summary>
	[RPC]
	void Initialize() {
		e.SetActive(true);
	}
	void Update () {
		if (Network.isServer && target && !attacking) {
			if (target.transform.position.x > t.position.x) {
				e.transform.rotation = Quaternion.Euler(0,180,0);
			} else {
				e.transform.rotation = Quaternion.Euler(0,0,0);
			}
		}
	}

	IEnumerator Attack () {
		while(true) {
			if (target) {
				// Both tests are strict, so a target exactly 30 units away on either axis counts
				// as far.
				if (Mathf.Abs(target.transform.position.x - t.position.x) < 30) {
					if (Mathf.Abs(target.transform.position.y - t.position.y) < 30) {
						attacking = true;
						print("target is near");
						networkR2.mode = 3;
						yield return new WaitForSeconds(0.4f);
						networkR2.mode = 2;
						if (target) {
							// The target is checked again because it may be gone after the windup.
							// The position sent is the one at firing time, not at windup start.
							GetComponent<NetworkView>().RPC("ShootBall", RPCMode.All, target.transform.position);
						}
						attacking = false;
						// Together with the 1 s wait at the end of the loop, this leaves at least
						// 2.5 s between shots.
						yield return new WaitForSeconds(1.5f);
					} else {
						print("target is far");
						networkR2.mode = 2;
					}
				} else {
					print("target is far");
					networkR2.mode = 2;
				}
			}
			yield return new WaitForSeconds(1);
		}
	}

	[RPC]
	void ShootBall(Vector3 pos) {
		// Each peer creates its own ball with plain Instantiate, and all of them are aimed with
		// the same position.
		GameObject ball = (GameObject) Instantiate (Resources.Load ("proj/slimeBall"),headPos.transform.position,Quaternion.identity);
		ball.SendMessage("EnemySet",pos);
	}

	void OnTriggerEnter (Collider c) {
		if (Network.isServer && c.gameObject.layer == 8) {
			// The initialized flag makes the buffered RPC go out only once. Being buffered, it
			// also reaches peers that join later.
			if (!initialized) {
				initialized=true;
				networkR2.mode = 0;
				GetComponent<NetworkView>().RPC("Initialize", RPCMode.AllBuffered);
			}
			print("target entered");
			// Any later layer-8 collider that enters replaces the current target.
			target = c.gameObject;
		}
	}
}
