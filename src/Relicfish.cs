/*
 * On the server, Behavior re-decides every few seconds which way to chase the target and stores it
 * in dir, dirY and spd, and Update turns those fields into velocity each frame. The coroutine
 * steers and Update moves. On every peer, Bite swaps the head between two materials. It uses the
 * challenge pair (mat11/mat21) when GameScript.challengeLevel is above zero and the normal pair
 * otherwise.
 */
using System.Collections;
using UnityEngine;

public class Relicfish : EnemyScript
{
    public Material mat11;
    public Material mat21;
    public Material mat1;
    public Material mat2;

    public GameObject head;
    int dir; int dirY; int count; int spd;

    void Awake()
    {
        if (Network.isServer)
        {
            StartCoroutine(Behavior());
        }

        StartCoroutine(Bite());
        b.GetComponent<Animation>()["i"].speed = 0.5f;
        drops = new int[] { 23, 23, 23 };
        Initialize(200, 7, 150, drops, 150);
        networkR2 = (NetworkR2)gameObject.GetComponent("NetworkR2");
    }

    IEnumerator Bite()
    {
        while (true)
        {
            if (GameScript.challengeLevel > 0)
            {
                head.GetComponent<Renderer>().material = mat11;
            }
            else
            {
                head.GetComponent<Renderer>().material = mat1;
            }
            // Integer Random.Range(1, 5) yields 1 to 4, so each material is held for 0.2 to 0.8
            // seconds.
            yield return new WaitForSeconds(Random.Range(1, 5) * 0.2f);
            if (GameScript.challengeLevel > 0)
            {
                head.GetComponent<Renderer>().material = mat21;
            }
            else
            {
                head.GetComponent<Renderer>().material = mat2;
            }
            yield return new WaitForSeconds(Random.Range(1, 5) * 0.2f);
        }
    }

    [RPC]
    void aud()
    {
        // One call in four plays the clip, at Menuu.soundLevel divided by ten as volume.
        if (Random.Range(0, 4) == 0)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/relicfish"), Menuu.soundLevel / 10.0f);
        }
    }

    IEnumerator Behavior()
    {
        count = 0;
        while (true)
        {
            if (target)
            {
                spd = 7;
                if (target.transform.position.x > t.position.x)
                {
                    e.transform.localRotation = Quaternion.Euler(0, 180, 0);
                    dir = 1;
                }
                else
                {
                    // The sound RPC goes out only in this branch, when the target is level with or
                    // left of the fish.
                    GetComponent<NetworkView>().RPC("aud", RPCMode.All);
                    e.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    dir = -1;
                }

                // Vertical chase alternates: even counts move at ±3 toward the target's height and
                // odd counts stay level. Count wraps from 101 to 0, so the passes at 100 and then
                // 0 both chase vertically.
                if (count % 2 == 0)
                {
                    if (target.transform.position.y > t.position.y)
                    {
                        dirY = 3;
                    }
                    else
                    {
                        dirY = -3;
                    }
                }
                else
                {
                    dirY = 0;
                }
                count = count + 1;
                if (count > 100)
                {
                    count = 0;
                }
                // Speed 7 holds for the first 2 s, then 12 for the trailing 1 s wait, giving a 3 s
                // decision cycle.
                yield return new WaitForSeconds(2);
                spd = 12;
            }
            yield return new WaitForSeconds(1);
        }
    }
    void Update()
    {
        if (target && Network.isServer)
        {
            r.velocity = new Vector3(spd * dir, dirY, 0);
        }
    }
}
