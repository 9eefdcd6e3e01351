/*
 * Watches a trigger for objects on layer 20 or 18. The first touch is routed to the server, which
 * sets awakened1 and sends a buffered Awaken RPC. Each peer then plays the scare, shakes the
 * camera and moves the stand away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BabyStand : MonoBehaviour
{

    public GameObject baby;
    public Material babyMad;
    bool awakened1;
	

	void Start()
	{
		
	}
	
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.layer == 20 || c.gameObject.layer == 18)
        {
            // Clients pass the touch to the server through Awaken0, which uses the same once-only
            // guard. Only the server's flag decides.
            if (Network.isServer)
            {
                Awaken99();
            }
            else
            {
                GetComponent<NetworkView>().RPC("Awaken0",RPCMode.Server);
            }
        }
    }
	
	
	[RPC] void TD(float[] a){
		
	}
	
	void Awaken99()
	{
        if (!awakened1)
        {
            awakened1 = true;
            print("Awaken0   awakened " + awakened1);
            // AllBuffered also delivers Awaken to peers that join later.
            GetComponent<NetworkView>().RPC("Awaken", RPCMode.AllBuffered);
        }
	}
	
	
	
	
    [RPC]void Awaken0()
    {
        if (!awakened1)
        {
            awakened1 = true;
            print("Awaken0   awakened " + awakened1);
            GetComponent<NetworkView>().RPC("Awaken", RPCMode.AllBuffered);
        }
    }
	
    [RPC]void Awaken()
    {
        StartCoroutine(Awaken2());
    }
    IEnumerator Awaken2()
    {
        baby.GetComponent<Renderer>().material = babyMad;
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bullyScream"), Menuu.soundLevel / 10);
        Camera.main.GetComponent<Animation>().Play("shake");
        yield return new WaitForSeconds(3);
        Camera.main.GetComponent<Animation>().Stop();
        Camera.main.transform.eulerAngles = new Vector3(0, 0, 0);
        // Only the server asks the player object to spawn Moloch. After that, every peer shows the
        // burst and moves the stand to (0, 0, -500).
        if (Network.isServer)
        {
            MenuScript.player.SendMessage("SpawnMoloch");
            yield return new WaitForSeconds(.2f);
        }
        Instantiate(Resources.Load("demonBurst"), transform.position, Quaternion.identity);
        gameObject.transform.position = new Vector3(0, 0, -500);

    }
}
