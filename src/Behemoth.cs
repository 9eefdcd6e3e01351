/*
 * Drives a jumping enemy on the server with two loops. Charge hops and sets dir and charging,
 * while Attack raises attacking for 2 s out of every 6. Update reads these flags each frame: it
 * pushes sideways at 4 during a charge, and during an attack it overrides that with a dash at 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Behemoth : EnemyScript
{
    bool charging;
    bool attacking;
    int dir = 2;


    void Awake()
    {
        if (Network.isServer)
        {
            StartCoroutine(Charge());
            StartCoroutine(Attack());
        }
        else
        {
        }
        drops = new int[] { 0,UnityEngine.Random.Range(0, 3),UnityEngine.Random.Range(12,15),0 };
        Initialize(100, 1, 7, drops,99);
        networkR2 = (NetworkR2)gameObject.GetComponent("NetworkR2");
    }
    IEnumerator Attack()
    {
        while (true)
        {
            yield return new WaitForSeconds(4);
            attacking = true;
            yield return new WaitForSeconds( 2);
            attacking = false;
        }

    }

    IEnumerator Charge()
    {
        while (true)
        {
            if (target)
            {
                yield return new WaitForSeconds(.5f);
                charging = true;
                float yPower = 20;
                // The enemy jumps unless the target is more than 2 units below it while it is
                // above y = -3. A second upward push of 20 follows 0.3 s later in every case.
                if (target.transform.position.y + 2 < t.position.y && t.position.y > -3)
                {
                }
                else
                {
                    r.velocity = new Vector3(r.velocity.x,yPower,0);
                }
                
                if (target.transform.position.x > t.position.x)
                {
                    dir = 1;
                }
                else
                {
                    dir = 0;
                }
                yield return new WaitForSeconds(.3f);
                r.velocity = new Vector3(r.velocity.x, 20, 0);
            }
            else
            {
                // dir 2 matches neither facing branch in Update.
                dir = 2;
            }
            yield return new WaitForSeconds(.2f);
            charging = false;
        }
    }

    void Update()
    {
        if (Network.isServer)
        {
            if (target && !knocking && !dead)
            {

                if (dir == 1)
                {
                    if (charging)
                    {
                        networkR2.mode = 0;
                        e.transform.rotation = Quaternion.Euler(0, 180, 0);
                        r.velocity = new Vector3(4, r.velocity.y, 0);
                    }
                    else
                    {
                        networkR2.mode = 0;
                    }
                }
                else if (dir == 0)
                {
                    if (charging)
                    {
                        networkR2.mode = 0;
                        e.transform.rotation = Quaternion.Euler(0, 0, 0);
                        r.velocity = new Vector3(-4, r.velocity.y, 0);
                    }
                    else
                    {
                        networkR2.mode = 0;
                    }
                }
                else
                {
                    networkR2.mode = 0;
                }

                if (attacking)
                {
                    // This reads the quaternion's y component. Euler(0,0,0) gives 0, so the dash
                    // goes left; Euler(0,180,0) gives sin 90° = 1, so it goes right. The dash also
                    // zeroes vertical velocity.
                    if (e.transform.rotation.y < 1)
                    {
                        r.velocity = new Vector3(-20, 0, 0);
                    }
                    else
                    {
                        r.velocity = new Vector3(20, 0, 0);
                    }
                }


            }
            // Caps fall speed: any downward speed beyond 20 is set to -19, even when there is no
            // target.
            if (r.velocity.y < -20)
            {
                r.velocity = new Vector3(r.velocity.x, -19,0);
            }

        }
    }

}
