/*
 * The server's Behavior coroutine sets the moving and yawning flags and flips e between two
 * facings. Update reads those flags each frame to pick networkR2.mode and a horizontal walking
 * velocity, and only the server does either.
 */
using System.Collections;
using UnityEngine;

public class Roach : EnemyScript
{
    bool moving;
    bool yawning;
	void Awake()
    {
        networkR2 = (NetworkR2)gameObject.GetComponent("NetworkR2");
        b.GetComponent<Animation>()["i"].layer = 0;
        drops = new int[] { 21, 21, 0 };
        Initialize(40, 0, 12, drops, 10);
        if (Network.isServer)
        {
            StartCoroutine(Behavior());
        }
	}

    [RPC]
    void aud1()
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/roach"), Menuu.soundLevel / 10.0f);
    }

    IEnumerator Behavior()
    {
        yield return new WaitForSeconds(1);

        r.useGravity = true;

        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // One pass in five plays the sound on every peer and yawns for half a second.
            if (Random.Range(0, 5) == 0)
            {
                GetComponent<NetworkView>().RPC("aud1", RPCMode.All);
                yawning = true;
                yield return new WaitForSeconds(0.5f);
                yawning = false;
            }
            // The integer range 5 to 9 times 0.2 gives a pause of 1.0 to 1.8 seconds.
            yield return new WaitForSeconds(Random.Range(5, 10) * 0.2f);
            // rotation.y is the quaternion component: Euler(0,180,0) gives 1 and Euler(0,0,0)
            // gives 0. This test therefore toggles between the two facings on each pass.
            if (e.transform.rotation.y > 0)
            {
                e.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                e.transform.rotation = Quaternion.Euler(0, 180, 0);
            }
            if (Random.Range(0, 2) == 0)
            {
                networkR2.mode = 5;
                moving = true;
                yield return new WaitForSeconds(3);
                moving = false;
            }
        }
    }

    void Update()
    {
        if (Network.isServer)
        {
            if (moving && !knocking)
            {
                networkR2.mode = 5;
                // Facing 180 walks +x at 2, and the existing y velocity is kept so gravity still
                // acts while walking.
                if (e.transform.rotation.y > 0)
                {
                    r.velocity = new Vector3(2, r.velocity.y, 0);
                }
                else
                {
                    r.velocity = new Vector3(-2, r.velocity.y, 0);
                }
            }
            else if (yawning)
            {
                networkR2.mode = 1;
            }
            else
            {
                networkR2.mode = 0;
            }
        }
	}
}
