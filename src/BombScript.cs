/*
 * Removes a networked bomb one second after it spawns. The owner of its NetworkView starts Die2,
 * which sends five buffered logging RPCs to all peers, then clears this view's buffered RPCs and
 * destroys the object across the network.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (GetComponent<NetworkView>().isMine)
        {
            print("bomb is mine");
            StartCoroutine(Die2());
        }else{
            print("bomb is not mine");
        }
    }
    
    [RPC] void Die(){
        StartCoroutine(Die2());
    }
    
    
    [RPC] IEnumerator Die2(){
       
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        GetComponent<NetworkView>().RPC("FUCK", RPCMode.AllBuffered);
        yield return new WaitForSeconds(1);
        // Clearing the buffered RPCs before the destroy keeps peers that join later from receiving
        // calls for a removed view.
        Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
        Network.Destroy(gameObject);
    }

    [RPC] void FUCK(){
        print("fuck");
    }
}
