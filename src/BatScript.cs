/*
 * Flies a bat at its target in short bursts while the target stays within 40 units horizontally,
 * and drops the target when it goes out of range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatScript : EnemyScript
{
    bool attacking;
    Vector3 dir;
    bool moving;
    float spd;

    void Awake()
    {
        drops = new int[]{ 0,UnityEngine.Random.Range(0, 3),UnityEngine.Random.Range(12,15),0 };
        Initialize(40, 2, 7, drops,3);
    }


    void Update()
    {

        if (target)
        {
            if (Mathf.Abs(target.transform.position.x - t.position.x) < 40)
            {
                // attacking stays set until Attack finishes, so only one burst runs at a time.
                if (!attacking)
                {
                    attacking = true;
                    StartCoroutine(Attack());
                }

            }
            else
            {
                target = null;
                r.velocity = new Vector3(0, 0, 0);
            }

        }
        // Velocity is re-applied every frame so the burst keeps its speed, but not while knocking
        // is set.
        if (moving && !knocking)
        {
            r.velocity = dir * spd;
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
        spd = 5;
        dir = target.transform.position - t.position;
        dir.Normalize();
        moving = true;
        // The int Random.Range(2, 5) gives 2, 3 or 4, so the burst lasts 1, 1.5 or 2 s, followed
        // by a 0.5 s pause.
        yield return new WaitForSeconds(UnityEngine.Random.Range(2, 5) * .5f);
        moving = false;
        yield return new WaitForSeconds(.5f);
        attacking = false;
    }
}
