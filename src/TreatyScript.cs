/*
 * Breaks a networked object when a layer-8 collider touches it, using Unity's legacy networking.
 * The server is the only peer that breaks it, and it breaks only once. On each peer the object
 * then changes its look, plays sounds and spawns an item. Three seconds later it is removed. A hit
 * seen on a client is passed to the server through BreakServer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TreatyScript : MonoBehaviour
{

    public GameObject b;
    public Material open;
    /// <summary>
    /// Set only on the server; stops a second hit from breaking the object again.
    /// </summary>
    private bool broken = false;
    void Start()
    {

    }

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.layer == 8)
        {
            if (Network.isServer)
            {
                if (!broken)
                {
                    broken = true;
                    Camera.main.SendMessage("TreatyP");
                    GetComponent<NetworkView>().RPC("BreakOpen", RPCMode.All);
                    StartCoroutine(Die());
                }
            }
            else {
                // Clients don't break the object themselves; they report the hit so the server
                // alone sets broken.
                GetComponent<NetworkView>().RPC("BreakServer", RPCMode.Server);
            }
        }
    }

    /// <summary>
    /// The three-second wait lets the BreakOpen effects play before the object disappears. Buffered
    /// RPCs for this view are cleared before the network-wide destroy.
    /// </summary>
    IEnumerator Die()
    {
        yield return new WaitForSeconds(3f);
        Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
        Network.Destroy(gameObject);
    }

    /// <summary>
    /// Server-side match of the server branch in OnTriggerEnter, reached when a client reports a
    /// hit.
    /// </summary>
    [RPC]
    void BreakServer()
    {
        if (!broken)
        {
            broken = true;
            Camera.main.SendMessage("TreatyP");
            GetComponent<NetworkView>().RPC("BreakOpen", RPCMode.All);
            StartCoroutine(Die());
        }
    }

    /// <summary>
    /// Sent with RPCMode.All, so it runs on the server as well as on every client.
    /// </summary>
    [RPC]
    void BreakOpen()
    {
        b.GetComponent<Renderer>().material = open;
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10f);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shatter"), Menuu.soundLevel / 10f);
        // Passed unchanged to the spawned item's InitL.
        int[] st = { 43, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
        GameObject it = (GameObject)Instantiate(Resources.Load("i3"), transform.position, Quaternion.identity);
        it.SendMessage("InitL", st);
    }
}
