/*
 * Runs a small enemy that, on the server, shoots at any target within 20 units every few seconds
 * while it keeps dashing toward or away from that target. Bolt and Attack are separate coroutines
 * that share target, and they interact through the shooting flag: while it is set, Update stops
 * applying the dash velocity. Update starts Attack again each time the previous run clears
 * attacking.
 */
using UnityEngine;
using System.Collections;

public class Cthu : EnemyScript
{
	private bool attacking = false;
	private Vector3 dir;
	private bool moving = false;
	private float spd = 0;
	private bool shooting = false;
	void Awake ()
	{
		drops = new int[3] {26, 26, 26};
		Initialize (2500, 65, 500, drops, 500);
		if (Network.isServer) {
			StartCoroutine (Bolt ());
		}
	}
	[RPC] void MakeFace ()
	{
		StartCoroutine (MF ());
	}
	IEnumerator MF ()
	{
		b.GetComponent<Animation> ().Play ("a");
		yield return new WaitForSeconds (0.8f);
		GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/cthuProj"), Menuu.soundLevel / 10f);
	}
 	IEnumerator Bolt ()
	{
		while (true) {
			// Runs until the object is destroyed. Clients see the windup through MakeFace, which
			// goes to Others only.
			if (target && Vector3.Distance (target.transform.position, t.position) < 20) {
				shooting = true;
				GetComponent<NetworkView> ().RPC ("MakeFace", RPCMode.Others);
				yield return new WaitForSeconds (1.0f);
				// A failure while spawning the projectile or sending it a message is caught and
				// ignored, so the loop carries on.
				try{
					GameObject p = (GameObject)Network.Instantiate (Resources.Load ("proj/cthuProj"), t.position, Quaternion.identity, 0);
					if (p) {
						p.SendMessage ("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
					}
				}
				catch {}
				yield return new WaitForSeconds (0.5f);
				shooting = false;
			}
			yield return new WaitForSeconds (2.0f);
		}
	}
	void Update ()
	{
                if(Network.isServer) {
		    if (target) {
                        // Beyond 80 units in x the target is dropped and r is stopped.
                        if (Mathf.Abs (target.transform.position.x - t.position.x) < 80) {
                            if (!attacking) {
                                attacking = true;
                                StartCoroutine (Attack ());
                            }
                        }
                        else {
                            target = null;
                            r.velocity = new Vector3 (0, 0, 0);
                        }
                    }
                    if (moving && !knocking && !shooting) {
                        r.velocity = dir * spd;
                    }
                }
	}
	IEnumerator Attack ()
	{
            if (target.transform.position.x > t.position.x) {
                e.transform.rotation = Quaternion.Euler (0, 180, 0);
            }
            else {
                e.transform.rotation = Quaternion.Euler (0, 0, 0);
            }
            // One time in four it backs away at speed 3. Otherwise it dashes at 16 toward a point
            // offset vertically from the target by -15 to 14.
            if (UnityEngine.Random.Range (0, 4) == 0) {
                spd = 3;
                dir = (t.position - target.transform.position);
            }
            else {
                spd = 16;
                Vector3 newpos = new Vector3 (target.transform.position.x, target.transform.position.y + UnityEngine.Random.Range (-15, 15), 0);
                dir = (newpos - t.position);
            }
            dir.Normalize ();
            moving = true;
            // Range(1, 3) returns 1 or 2, so the dash lasts 0.2 or 0.4 s.
            yield return new WaitForSeconds (UnityEngine.Random.Range (1, 3) * 0.2f);
            moving = false;			
            yield return new WaitForSeconds (0.5f);
            attacking = false;

	}
}
