/*
 * Drives a networked boss enemy. On the server, Behavior loops while hp is above zero, turns e to
 * face the target, and picks one of four moves at random: a dash, or a move paired with one of
 * three attacks sent as RPCs to all peers. Each attack RPC starts a coroutine that plays animation
 * and sound on every peer, but only the server spawns meteors, shots or a summoned enemy with
 * Network.Instantiate. Update shares dir, spd and moving with Behavior and turns them into r's
 * velocity on the server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Azazel : EnemyScript
{
    public GameObject handParticle;
    public Transform hand;
    public AudioClip demonswordd;
    public AudioClip demonprojj;
    public GameObject wing1;
    public GameObject wing2;
    public Material wing11;
    public Material wing21;
    public GameObject head;
    public Material blackHead;
    bool attacking;
    public GameObject[] particle = new GameObject[2];
    Vector3 dir;
    bool moving;
    float spd = 5;
    
    /// <summary>
    /// Layer 1 lets the attack clips play over the idle clip on layer 0, and a1 runs at half speed.
    /// The behavior loop starts only on the server, so clients only react to RPCs.
    /// </summary>
    void Awake()
    {
b.GetComponent<Animation>()["i"].layer = 0;
        b.GetComponent<Animation>()["a1"].layer = 1;
        b.GetComponent<Animation>()["a1"].speed = 0.5f;
        b.GetComponent<Animation>()["a2"].layer = 1;
        b.GetComponent<Animation>()["a3"].layer = 1;
        drops = new int[3];

        Initialize(250000, 45, 6000, drops, 6000);

        if( GameScript.challengeLevel > 1){
        }
        if(Network.isServer){
            StartCoroutine(Behavior());
        }
    }
    
	
    /// <summary>
    /// Remote form of the facing step in Behavior. It turns e 180 degrees when the target is to the
    /// right; otherwise it resets e and sends aud to all peers.
    /// </summary>
    [RPC]void EE(){
        if(target.transform.position.x > t.position.x){
            e.transform.localRotation = Quaternion.Euler(0,180,0);
        }else{
            GetComponent<NetworkView>().RPC("aud",RPCMode.All,new object[0]);
            e.transform.localRotation = Quaternion.Euler(0,0,0);
        }
    }
    IEnumerator Behavior()
    {
        // While no target is set, each pass only waits one second.
        while(hp>0){
            if(target != null){
                if(target.transform.position.x > t.position.x){
                    e.transform.localRotation = Quaternion.Euler(0,180,0);
                }else{
                    GetComponent<NetworkView>().RPC("aud",RPCMode.All,new object[0]);
                    e.transform.localRotation = Quaternion.Euler(0,0,0);
                }
                // ro runs from 0 to 14: 0–2 is a dash (3 in 15), 3–9 is Swords (7 in 15), 10–13 is
                // Bolt (4 in 15) and 14 is Summon (1 in 15).
                int ro = Random.Range(0,15);
                if(ro < 3){
                    yield return new WaitForSeconds(.5f);
                    int ff = Random.Range(0,10);
                    // One time in ten the boss backs away at speed 5; otherwise it charges the
                    // target at speed 18.
                    if(ff == 0){
                        dir = t.position-target.transform.position;
                        spd = 5;
                    }else{
                        spd = 18;
                        dir = target.transform.position-t.position;
                    }
                    dir.Normalize();
                    moving = true;
                }else if(ro < 10){
                    yield return new WaitForSeconds(.5f);
                    int ff = Random.Range(0,10);
                    if(ff == 0){
                        dir = t.position-target.transform.position;
                        spd = 2;
                    }else{
                        spd = 2;
                        dir = target.transform.position-t.position;
                    }
                    dir.Normalize();
                    moving = true;
                    int dood = 0;
                    // dood is 1 when the target is to the right and -1 otherwise, and it is sent
                    // as the RPC argument.
                    if(target.transform.position.x > t.position.x){
                        dood = 1;
                    }else{
                        dood = -1;
                    }
                    GetComponent<NetworkView>().RPC("Swords",RPCMode.All,new object[1]{dood});
                    // Swords2 takes about 2.8 s (1.3 s, then three shots 0.5 s apart). This wait
                    // plus the loop's final second covers that time.
                    yield return new WaitForSeconds(2);
                }else if(ro < 14){
                    yield return new WaitForSeconds(.5f);
                    int ff = Random.Range(0,10);
                    if(ff == 0){
                        dir = t.position-target.transform.position;
                        spd = 5;
                    }else{
                        spd = 18;
                        dir = target.transform.position-t.position;
                    }
                    dir.Normalize();
                    moving = true;
                    int dood = 0;
                    if(target.transform.position.x > t.position.x){
                        dood = 1;
                    }else{
                        dood = -1;
                    }
                    GetComponent<NetworkView>().RPC("Bolt",RPCMode.All,new object[1]{dood});
                    yield return new WaitForSeconds(2);
                }else{
                    int dood = 0;
                    if(target.transform.position.x > t.position.x){
                        dood = 1;
                    }else{
                        dood = -1;
                    }
                    // moving is already false from the previous pass, so zeroing velocity keeps
                    // the boss still while Summon2 runs.
                    r.velocity = new Vector3(0,0,0);
                    GetComponent<NetworkView>().RPC("Summon",RPCMode.All,new object[1]{dood});
                    yield return new WaitForSeconds(4);
                }	
                            }
            yield return new WaitForSeconds(1);
            // After this, Update stops re-applying dir * spd until the next move sets moving
            // again.
            moving = false;
        }
    }
    [RPC]void Swords(int f){
        StartCoroutine(Swords2(f));
    }
    
    /// <summary>
    /// Runs on every peer. After 1.3 s, only the server spawns up to three meteorA at the boss's x
    /// and y, 0.5 s apart. Each one is aimed through EnemySet at the target's position at spawn
    /// time, and the loop stops early if the target is lost.
    /// </summary>
    IEnumerator Swords2(int f)
    {
b.GetComponent<Animation>().Play("a2");
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/aza"), Menuu.soundLevel/10);
        yield return new WaitForSeconds(1.3f);
        if(Network.isServer){
            int i = 0;
            while(i < 3 && target){
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/blaze2"), Menuu.soundLevel/10);
                GameObject p = (GameObject)Network.Instantiate((GameObject)Resources.Load("haz/meteorA"),new Vector3(t.position.x,t.position.y,0) , Quaternion.identity,0);
                p.SendMessage("EnemySet",target.transform.position,SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(.5f);
                i++;
            }
        }
        
    }
    [RPC]void Bolt(int f){
        StartCoroutine(Bolt2(f));
    }
    
    /// <summary>
    /// Five rounds run on every peer. On the server, while a target exists, its position is
    /// captured first. After 0.4 s a shot spawns at the target's current x and at its y shifted by
    /// -5, 0 or +5, because the int Random.Range(-1,2) gives -1, 0 or 1. The shot is aimed at the
    /// captured point. Other peers wait only 0.2 s per round.
    /// </summary>
    IEnumerator Bolt2(int f)
    {
b.GetComponent<Animation>().Play("a3");
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/aza"), Menuu.soundLevel/10);
        yield return new WaitForSeconds(1);

        int i = 0;
        while(i < 5){
            if(Network.isServer && target){
                Vector3 ff = new Vector3(target.transform.position.x,target.transform.position.y,0);
                yield return new WaitForSeconds(.4f);
                // A target gone during the wait gets no shot; the volley goes on.
                if(target){
                    GameObject gg = (GameObject)Network.Instantiate(Resources.Load("proj/azazelShot"),new Vector3(target.transform.position.x,target.transform.position.y + Random.Range(-1,2) * 5,0), Quaternion.identity,0);
                    gg.SendMessage("EnemySet",ff,SendMessageOptions.DontRequireReceiver);
                }
            }else{
                yield return new WaitForSeconds(.2f);
            }
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bloo"), Menuu.soundLevel/10);
            i++;
        }
        
    }
    
    
    void Update(){
    
        // Holds the boss on the z = 0 plane every frame on all peers.
        t.position = new Vector3(t.position.x,t.position.y,0);
        if(Network.isServer && target && moving && !knocking){
            r.velocity = dir * spd;
        }else{
            
        }
    }
    
    
    [RPC]void Summon(int f){
        StartCoroutine(Summon2(f));
    }
    
    /// <summary>
    /// Runs on all peers. The hand particle shows for the 3 s wind-up of a1, then the server alone
    /// spawns lavadragon at the hand's position, and after that every peer hides the particle.
    /// </summary>
    IEnumerator Summon2(int f)
    {
handParticle.SetActive(true);
        b.GetComponent<Animation>().Play("a1");
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/aza4"), Menuu.soundLevel/10);
        yield return new WaitForSeconds(3);
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/aza3"), Menuu.soundLevel/10);
        if(Network.isServer){
            Network.Instantiate(Resources.Load("e/lavadragon"),hand.position,Quaternion.identity,0);
        }
        handParticle.SetActive(false);
    }
}
