/*
 * Boss whose server-side Behavior loop rolls one of four actions against the target while hp stays
 * above zero. Each action sets dir, spd and moving for Update, and most send a Swords, Bolt or
 * Summon RPC to every peer. Each RPC starts a coroutine that plays the animation and sound
 * locally. Networked spawns happen only on the server, so each shot or ball exists once, while the
 * Bolt effect is created locally on every peer. Update flattens z every frame on all peers and, on
 * the server, drives velocity from dir and spd.
 */
using System.Collections;
using UnityEngine;

public class RolandBoss : EnemyScript
{
    public GameObject[] particle = new GameObject[2];

    public GameObject rolandShot;
    public AudioClip demonswordd;
    public AudioClip demonprojj;

    public GameObject wing1;
    public GameObject wing2;
    public Material wing11;
    public Material wing21;

    public GameObject head;
    public Material blackHead;

    bool attacking;
    Vector3 dir;
    bool moving;
    float spd = 5;

	void Awake()
    {
        // a1 and a2 sit on layer 1 above the idle clip on layer 0, so the attack clips take
        // precedence over idle while they play.
        b.GetComponent<Animation>()["i"].layer = 0;
        b.GetComponent<Animation>()["a1"].layer = 1;
        b.GetComponent<Animation>()["a2"].layer = 1;
        drops = new int[3];
        Initialize(60000, 20, 6000, drops, 6000);
        if (Network.isServer)
        {
            StartCoroutine(Behavior());
        }
	}
    
    [RPC]
    void EE()
    {
        if (target.transform.position.x > t.position.x)
        {
            e.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            GetComponent<NetworkView>().RPC("aud", RPCMode.All);
            e.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    IEnumerator Behavior()
    {
        
        while (hp>0)
        {
            if (target != null)
            {

                // Turns e toward the target; the aud RPC is sent only when the target is at or
                // left of the boss.
                if (target.transform.position.x > t.position.x)
                {
                    e.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
                else
                {
                    GetComponent<NetworkView>().RPC("aud", RPCMode.All);
                    e.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }

                // Roll 0 to 11 maps to: 0–2 dash (3/12), 3–6 swords (4/12), 7–9 bolt (3/12), 10–11
                // summon (2/12).
                int roll = Random.Range(0, 12);
                if (roll < 3)
                {
                    // After a 0.5 s pause, one time in four it drifts away at 1; otherwise it
                    // charges at 15.
                    yield return new WaitForSeconds(0.5f);
                    if (Random.Range(0, 4) == 0)
                    {
                        dir = t.position - target.transform.position;
                        spd = 1;
                    }
                    else
                    {
                        spd = 15;
                        dir = target.transform.position - t.position;
                        
                    }
                    dir.Normalize();
                    moving = true;
                }
                else if (roll < 7)
                {
                    if (Random.Range(0, 2) == 0)
                    {
                        dir = t.position - target.transform.position;
                        spd = 8;
                    }
                    else
                    {
                        spd = 8;
                        dir = target.transform.position - t.position;
                    }
                    dir.Normalize();
                    moving = true;
                    // dood is +1 when the target is to the right and -1 otherwise, and it reaches
                    // the RPC as f.
                    int dood = 0;
                    if (target.transform.position.x > t.position.x)
                    {
                        dood = 1;
                    }
                    else
                    {
                        dood = -1;
                    }
                    GetComponent<NetworkView>().RPC("Swords", RPCMode.All, dood);
                    // The heading toward the target at speed 5 holds through the 3 s wait and the
                    // 1 s at the loop end while the swords fire.
                    dir = target.transform.position - t.position;
                    spd = 5;
                    dir.Normalize();
                    moving = true;
                    yield return new WaitForSeconds(3);
                }
                else if (roll < 10)
                {

                    int dood = 0;
                    if (target.transform.position.x > t.position.x)
                    {
                        dood = 1;
                    }
                    else
                    {
                        dood = -1;
                    }
                    if (Random.Range(0, 4) == 0)
                    {
                        dir = t.position - target.transform.position;
                        spd = 2;
                    }
                    else
                    {
                        spd = 2;
                        dir = target.transform.position - t.position;
                    }
                    // No wait follows, so the next roll comes after 1 s while Bolt2, which takes 3
                    // s, may still be running.
                    GetComponent<NetworkView>().RPC("Bolt", RPCMode.All, dood);
                    dir.Normalize();
                    moving = true;
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                    if (Random.Range(0, 4) == 0)
                    {
                        dir = t.position - target.transform.position;
                        spd = 5;
                    }
                    else
                    {
                        spd = 5;
                        dir = target.transform.position - t.position;
                        
                    }
                    dir.Normalize();
                    moving = true;
                    int dood = 0;
                    if (target.transform.position.x > t.position.x)
                    {
                        dood = 1;
                    }
                    else
                    {
                        dood = -1;
                    }
                    r.velocity = new Vector3(0, 0, 0);
                    GetComponent<NetworkView>().RPC("Summon", RPCMode.All, dood);
                    // Summon2 finishes in about 1 s, inside this 2 s wait.
                    yield return new WaitForSeconds(2);
                }
            }
            // Movement set by an action lasts until this 1 s wait ends, and with no target the
            // loop just ticks once a second. The loop, and with it every attack, stops once hp is
            // no longer above zero.
            yield return new WaitForSeconds(1);
            moving = false;
        }
    }

    [RPC]
    void Swords(int f)
    {
        StartCoroutine(Swords2(f));
    }

    /// <summary>
    /// Runs on every peer, but only the server network-spawns the shots, so each exists once for
    /// all; each shot follows the target's position at the moment it is fired.
    /// </summary>
    IEnumerator Swords2(int f)
    {
        b.GetComponent<Animation>()["a1"].speed = 1;
        b.GetComponent<Animation>().Play("a1");
        yield return new WaitForSeconds(1.5f);
        // Ten shots 0.2 s apart give 2 s of fire after the 1.5 s wind-up, and the sound plays on
        // each peer.
        for (int i = 0; i < 10; i++)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/rolrol"), Menuu.soundLevel / 10.0f);
            if (Network.isServer && target)
            {
                GameObject p = (GameObject)Network.Instantiate(rolandShot, t.position, Quaternion.identity, 0);
                p.SendMessage("EnemySet", target.transform.position, SendMessageOptions.DontRequireReceiver);
            }
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(2);
    }

    [RPC]
    void Bolt(int f)
    {
        StartCoroutine(Bolt2(f));
    }

    IEnumerator Bolt2(int f)
    {
        b.GetComponent<Animation>().Play("a2");
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/rolrol2"), Menuu.soundLevel / 10.0f);
        // Plain Instantiate is local, so every peer that receives the RPC creates its own copy.
        GameObject gg = (GameObject)GameObject.Instantiate(Resources.Load("spec/rolanP"), new Vector3(t.position.x, t.position.y, 0), Quaternion.identity);
        // SetDemon receives a point 5 units toward the target's side: with f = -1 and x = 10 it
        // gets x = 5.
        gg.SendMessage("SetDemon", new Vector3(t.position.x + f * 5, t.position.y, 0));
        yield return new WaitForSeconds(2);
    }

    [RPC]
    void Summon(int f)
    {
        StartCoroutine(Summon2(f));
    }

    IEnumerator Summon2(int f)
    {
        // Here a1 runs at double speed, against speed 1 in Swords2.
        b.GetComponent<Animation>()["a1"].speed = 2;
        b.GetComponent<Animation>().Play("a1");
        yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/rolball"), Menuu.soundLevel / 10.0f);
        if (Network.isServer)
        {
            // Two balls are spawned 0.5 s apart, each through Network.Instantiate on the server
            // only, while every peer plays the sound.
            Network.Instantiate(Resources.Load("e/rolandBall"), t.position, Quaternion.identity, 0);
        }
        yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/rolball"), Menuu.soundLevel / 10.0f);
        if (Network.isServer)
        {
            Network.Instantiate(Resources.Load("e/rolandBall"), t.position, Quaternion.identity, 0);
        }
    }

    void Update()
    {
        // z is pinned to 0 every frame on every peer, keeping all motion in the x-y plane.
        t.position = new Vector3(t.position.x, t.position.y, 0);
        if (Network.isServer)
        {
            // Outside a moving window, or while knocking, velocity is left as it is rather than
            // reset.
            if (target && moving && !knocking)
            {
                r.velocity = dir * spd;
            }
        }
	}
}
