/*
 * Runs a hopping enemy whose movement runs only on the server. Bounce adds 15 upward speed every
 * 0.5 s and re-arms bursted. While armed, Update's downward raycast adds 10 more when the floor is
 * close, then disarms. With a target, Charge picks left or right and sets charging for a window,
 * during which Update sets horizontal speed to ±6.
 */
using UnityEngine;
using System.Collections;

public class seedScript : EnemyScript {
	bool charging;
	/// <summary>
	/// This comment's meaning for each dir value is what Update's branches act on.
	/// </summary>
	int dir = 2;
	//0 = left
	//1 = right
	//2 = stop

	RaycastHit hit;
	bool bursted;

	void Awake () {
		b.GetComponent<Animation>()["i"].speed = .5f;
		if (Network.isServer) {
			StartCoroutine(Bounce());
			StartCoroutine(Charge());
		}
		drops = new int []{0,Random.Range(0,3),Random.Range(12,15),0};
		Initialize(40,1,7,drops,5);
		networkR2 = (NetworkR2) gameObject.GetComponent("NetworkR2");
	}

	IEnumerator Bounce () {
		while(true) {
			yield return new WaitForSeconds(.5f);
			GetComponent<Rigidbody>().velocity = new Vector3(r.velocity.x,r.velocity.y + 15,0);
			bursted = false;
		}
	}

	IEnumerator Charge () {
		while(true) {
			if (target) {
				yield return new WaitForSeconds(.5f);
				charging = true;
				if (target.transform.position.y + 2 < t.position.y && t.position.y > -3) {
				} else { 
					r.velocity = new Vector3 (r.velocity.x,r.velocity.y,0);
				}
				
				if (target.transform.position.x > t.position.x) {
					dir = 1;
				} else {
					dir = 0;
				}
				// Charging stays true through this 1.5 s and the 0.5 s after the branch, so each
				// cycle with a target lasts about 2.5 s.
				yield return new WaitForSeconds(1.5f);			
			} else {
				// Without a target, dir falls back to the stop value and the loop still waits 0.5
				// s before checking again.
				dir = 2;
			}
			yield return new WaitForSeconds(.5f);
			charging = false;
		}
	}

	void Update () {
		if (Network.isServer) {
			// The ray is 2 units long. Mask 2048 is 1 << 11, so only layer 11 counts.
			if (Physics.Raycast(t.position,Vector3.down,out hit,2f,2048) && !bursted) {
				bursted = true;
				print ("hit floor");
				r.velocity = new Vector3(r.velocity.x, r.velocity.y + 10,0);
			}
			if (target && !knocking && !dead) {
				if (dir == 1) {
					if (charging) {
						e.transform.rotation = Quaternion.Euler(0,180,0);
						r.velocity = new Vector3(6,r.velocity.y,0);
					} else {
						networkR2.mode = 0;
					}
				} else if (dir == 0) {
					if (charging) {
						e.transform.rotation = Quaternion.Euler(0,0,0);
						r.velocity = new Vector3(-6,r.velocity.y,0);
					} else {
						networkR2.mode = 0;
					}
				} else {
					networkR2.mode = 0;
				}
			}

			// Any fall faster than 20 units per second is clamped to 19.
			if (r.velocity.y < -20) {
				r.velocity = new Vector3(r.velocity.x,-19,0);
			}
		}
	}
}
