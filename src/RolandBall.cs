/*
 * Server-side enemy with two independent loops. Bolt fires a network-spawned projectile at the
 * target's position whenever the target is within 20 units. Update launches Attack dashes while
 * the target is within 80 on x. Attack only sets dir, spd and a moving window, and Update applies
 * dir * spd as velocity during that window unless knocking or shooting. The attacking flag keeps a
 * single Attack running at a time.
 */
using System.Collections;
using UnityEngine;

public class RolandBall : EnemyScript
{
    public bool isAxelel;
    int bonus;
    bool attacking;
    Vector3 dir;
    bool moving;
    float spd;
    bool shooting;

	void Awake()
    {
        drops = new int[] { 24, 53, 53 };
        if (isAxelel)
        {
            bonus = 10000;
        }
        else
        {
            bonus = 0;
        }
        // An isAxelel ball passes 7500 + 10000 = 17500 as the first argument instead of 7500.
        Initialize(7500 + bonus, 20, 103, drops, 110);
        if (Network.isServer)
        {
            StartCoroutine(Bolt());
        }
	}

    [RPC]
    void MakeFace()
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/roll"), Menuu.soundLevel / 10.0f);
    }

    IEnumerator MF()
    {
        yield return new WaitForSeconds(0.8f);
    }

    IEnumerator Bolt()
    {
        
        while (true)
        {
            if (target && Vector3.Distance(target.transform.position, t.position) < 20)
            {
                shooting = true;
                GetComponent<NetworkView>().RPC("MakeFace", RPCMode.All);
                yield return new WaitForSeconds(0.2f);
                GameObject p = (GameObject)Network.Instantiate(Resources.Load("proj/ballProj"), t.position, Quaternion.identity, 0);
                if (p)
                {
                    p.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
                }
                yield return new WaitForSeconds(0.5f);
                shooting = false;
            }
                
            // This 7 s wait follows every pass, so a cycle that fires lasts 7.7 s.
            yield return new WaitForSeconds(7);
        }
    }

    void Update()
    {
        if (Network.isServer)
        {
            if (target)
            {
                if (Mathf.Abs(target.transform.position.x - t.position.x) < 80)
                {
                    if (!attacking)
                    {
                        attacking = true;
                        StartCoroutine(Attack());
                    }
                }
                else
                {
                    // Dropping the target also stops Bolt from firing and Update from starting
                    // attacks.
                    target = null;
                    r.velocity = new Vector3(0, 0, 0);
                }
            }

            if (moving && !knocking && !shooting)
            {
                r.velocity = dir * spd;
            }
        }
	}

    IEnumerator Attack()
    {
        if (target.transform.position.x > t.position.x)
        {
            e.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            e.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        // One time in four it backs away slowly at 3. Otherwise it dashes at 12 toward the
        // target's x, with y shifted by an integer from -15 to 14.
        if (Random.Range(0, 4) == 0)
        {
            spd = 3;
            dir = t.position - target.transform.position;
        }
        else
        {
            spd = 12;
            Vector3 newpos = new Vector3(target.transform.position.x, target.transform.position.y + Random.Range(-15, 15), 0);
            dir = (newpos - t.position);
        }
        dir.Normalize();
        moving = true;
        // The dash lasts 0.2 or 0.4 s and is followed by a 0.5 s rest before Update may start the
        // next Attack.
        yield return new WaitForSeconds(Random.Range(1, 3) * 0.2f);
        moving = false;
        yield return new WaitForSeconds(0.5f);
        attacking = false;
    }
}
