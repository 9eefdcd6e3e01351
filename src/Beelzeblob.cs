/*
 * Runs a flying enemy on the server. Update starts short Attack moves while the target is within
 * 80 units horizontally. A separate Bolt loop fires two projectiles whenever the target is within
 * 20 units. Bolt sets shooting, which stops Update from driving velocity during a volley, and
 * MakeFace plays the matching animation and sound on every peer.
 */
using UnityEngine;
using System.Collections;

public class Beelzeblob : EnemyScript
{
    bool attacking;
    Vector3 dir;
    bool moving;
    float spd;
    bool shooting;
    void Awake()
    {
        drops = new int[] { 65, 65, 65 };
        Initialize(140, 8,250, drops,250);

        if (Network.isServer)
        {
            StartCoroutine(Bolt());
        }
    }
    
    [RPC]
    void MakeFace()
    {
    StartCoroutine(MF());
    }
    
    
    /// <summary>
    /// The 0.8 s delay matches the server's 0.8 s wait before the first shot.
    /// </summary>
    IEnumerator MF(){
        b.GetComponent<Animation>().Play("a");
        yield return new WaitForSeconds(.8f);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/wickedp"),Menuu.soundLevel/10);
    }
    
    IEnumerator Bolt()
    {
        while (true)
        {
            // With no target nearby, the loop checks every 2 s. A full volley cycle takes 0.8 +
            // 0.3 + 0.5 + 2 = 3.6 s.
            if (target && Vector3.Distance(target.transform.position, t.position) < 20)
            {
                shooting = true;
                GetComponent<NetworkView>().RPC("MakeFace",RPCMode.All);
                yield return new WaitForSeconds(.8f);
                GameObject p = (GameObject)Network.Instantiate((GameObject)Resources.Load("proj/beelzeproj"), t.position, Quaternion.identity, 0);
                // The target can be lost during the waits, so it is checked again before aiming.
                // Any exception from SendMessage is swallowed.
                try
                {
                    if (p != null && target != null)
                    {
                        p.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
                    }
                }
                catch { }
                yield return new WaitForSeconds(.3f);
                GameObject p1 = (GameObject)Network.Instantiate((GameObject)Resources.Load("proj/beelzeproj"), t.position, Quaternion.identity, 0);
                try
                {
                    if (p1 && target != null)
                    {
                        p1.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
                    }
                }
                catch { }
                yield return new WaitForSeconds(.5f);
                shooting = false;
            }
            yield return new WaitForSeconds(2);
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
                    target = null;
                    r.velocity = new Vector3(0, 0, 0);
                }

            }
            if (moving && !knocking && !shooting)
            {
                r.velocity = dir * spd;
            }
            else
            {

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
        // One time in five the enemy backs away at speed 1. Otherwise it darts at speed 9 toward
        // the target's x and the target's y shifted by an integer from -15 to 14.
        if (UnityEngine.Random.Range(0, 5) == 0)
        {
            spd = 1;
            dir = t.position - target.transform.position;
        }
        else
        {
            spd = 9;
            Vector3 newpos = new Vector3(target.transform.position.x, target.transform.position.y + Random.Range(-15, 15), 0);
            dir = newpos - t.position;
        }
        dir.Normalize();
        moving = true;
        // Random.Range(1, 3) gives 1 or 2, so the move lasts 0.2 or 0.4 s, followed by a 0.5 s
        // pause.
        yield return new WaitForSeconds(UnityEngine.Random.Range(1, 3) * .2f);
        moving = false;
        yield return new WaitForSeconds(.5f);
        attacking = false;
    }

}
