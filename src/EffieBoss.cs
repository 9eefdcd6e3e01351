/*
 * Runs a boss enemy whose server-side Behavior loop picks one of four attacks each cycle while hp
 * stays above 0. On each pick it sets a movement direction and speed that Update applies as
 * velocity, then broadcasts an RPC that plays the attack's animation and sound on every peer.
 * Sword volleys and summoned enemies are spawned only by the server through Network.Instantiate,
 * whereas the bolt prefab is instantiated locally on each peer. Each cycle ends with a 1 s wait
 * after which movement stops until the next pick.
 */
using UnityEngine;
using System.Collections;

public class EffieBoss : EnemyScript
{
	public GameObject rolandShot;
	public AudioClip demonswordd;
	public AudioClip demonprojj;
	private bool attacking=false;
	
	public GameObject wing1;
	public GameObject wing2;
	public Material wing11;
	public Material wing21;
	
	public GameObject head;
	public Material blackHead;
	
	public GameObject[] particle=new GameObject[2];
	
	private Vector3 dir;
	private bool moving=false;
	private float spd=5.0f;
	
	void Awake()
	{
		// Idle runs on layer 0 and both attacks on layer 1, so an attack animation overrides the
		// idle one while it plays.
		b.GetComponent<Animation>()["i"].layer=0;
		b.GetComponent<Animation>()["a1"].layer=1;
		b.GetComponent<Animation>()["a2"].layer=1;
		drops=new int[3];
		Initialize(60000,20,6000,drops,6000);
		// Only the server runs the decision loop; clients receive its choices through RPCs.
		if(Network.isServer)
			StartCoroutine(Behavior());
	}
	
	[RPC]
	void EE()
	{
		if(target.transform.position.x>t.position.x){
			e.transform.localRotation=Quaternion.Euler(0,180,0);
		}
		else{
			GetComponent<NetworkView>().RPC("aud",RPCMode.All);
			e.transform.localRotation=Quaternion.Euler(0,0,0);
		}
	}
	
	IEnumerator Behavior()
	{
		while(hp>0){
			if(target!=null){
				
						
				if(target.transform.position.x>t.position.x){
					e.transform.localRotation=Quaternion.Euler(0,180,0);
				}
				else{
					GetComponent<NetworkView>().RPC("aud",RPCMode.All);
					e.transform.localRotation=Quaternion.Euler(0,0,0);
				}
				// Roll is 0 to 11: 0–2 (3 in 12) dash, 3–6 (4 in 12) sword volley, 7–9 (3 in 12)
				// bolt, 10–11 (2 in 12) summon.
				int roll=Random.Range(0,12);
				if(roll<3){
					//sword
					yield return new WaitForSeconds(0.5f);
					// One time in four the boss moves away slowly at speed 1; otherwise it charges
					// the target at speed 15.
					if(Random.Range(0,4)==0){
						//evasive
						dir=t.position-target.transform.position;
						spd=1.0f;
					}
					else{
						spd=15.0f;
						dir=target.transform.position-t.position;
					}
					dir.Normalize();
					
					moving=true;
				}
				else if(roll<7){
					//roland
					if(Random.Range(0,2)==0){
						dir=t.position-target.transform.position;
						spd=8.0f;
					}
					else{
						spd=8.0f;
						dir=target.transform.position-t.position;
					}
					dir.Normalize();
					
					moving=true;
					int dood=0;
					// Dood is +1 when the target is to the right and -1 otherwise; it is passed to
					// the RPC as f.
					if(target.transform.position.x>t.position.x){
						dood=1;
					}
					else{
						dood=-1;
					}
					GetComponent<NetworkView>().RPC("Swords",RPCMode.All,dood);
					// For the 3 s volley the boss ends up closing in on the target at speed 5.
					dir=target.transform.position-t.position;
					spd=5;
					dir.Normalize();
					moving=true;
					yield return new WaitForSeconds(3);
				}
				else if(roll<10){
					int dood=0;
					if(target.transform.position.x>t.position.x){
						dood=1;
					}
					else{
						dood=-1;
					}
					if(Random.Range(0,4)==0){
						//evasive
						dir=t.position-target.transform.position;
						spd=2.0f;
					}
					else{
						spd=2.0f;
						dir=target.transform.position-t.position;
					}
					GetComponent<NetworkView>().RPC("Bolt",RPCMode.All,dood);
					dir.Normalize();
					moving=true;
				}
				else{
					//demon summon
					yield return new WaitForSeconds(0.5f);
					if(Random.Range(0,4)==0){
						//evasive
						dir=t.position-target.transform.position;
						spd=5.0f;
					}
					else{
						spd=5.0f;
						dir=target.transform.position-t.position;
					}
					dir.Normalize();
					moving=true;
					int dood=0;
					if(target.transform.position.x>t.position.x){
						dood=1;
					}
					else{
						dood=-1;
					}
					// Velocity is zeroed before the summon, and Update resumes pushing dir*spd on
					// the next server frame while moving is set.
					r.velocity=new Vector3(0,0,0);
					GetComponent<NetworkView>().RPC("Summon",RPCMode.All,dood);
					yield return new WaitForSeconds(2);
				}
				
			}
			yield return new WaitForSeconds(1.0f);
			// Clearing moving after the 1 s pause stops Update from driving velocity until the
			// next attack sets it again.
			moving=false;
		}
	}
	
	[RPC]
	void Swords(int f)
	{
		StartCoroutine(Swords2(f));
	}
		
	IEnumerator Swords2(int f)
	{
		//tell animation to start mouth thingy
		b.GetComponent<Animation>()["a1"].speed=1.0f;
		b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(1.5f);
		// Ten shots 0.2 s apart make the volley last 2 s after the 1.5 s windup.
		for(int i=0;i<10; i++){
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/rolrol"),Menuu.soundLevel/10.0f);
			// Every peer gets the Swords RPC, but only the server network-spawns the shot, so each
			// shot exists once for all.
			if(Network.isServer && target){
				GameObject p=(GameObject)Network.Instantiate(rolandShot,t.position,Quaternion.identity,0);
				p.SendMessage("EnemySet",target.transform.position,SendMessageOptions.DontRequireReceiver);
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
		//tell animation to start mouth thingy
		b.GetComponent<Animation>().Play("a2");
		yield return new WaitForSeconds(1f);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/rolrol2"),Menuu.soundLevel/10.0f);
			GameObject gg=(GameObject)Instantiate(Resources.Load("spec/effieP"),new Vector3(t.position.x,t.position.y,0),Quaternion.identity);
			// The bolt is aimed at a point 5 units to the side given by f; since each peer
			// instantiates it locally, it is not a networked object.
			gg.SendMessage("SetDemon",new Vector3(t.position.x+f*5,t.position.y,0));	
		
		yield return new WaitForSeconds(2);
	}
	
	[RPC]
	void Summon(int f)
	{
		StartCoroutine(Summon2(f));
	}
	
	IEnumerator Summon2(int f)
	{
		// The a1 clip plays at double speed here, against normal speed for the sword volley.
		b.GetComponent<Animation>()["a1"].speed=2.0f;
		b.GetComponent<Animation>().Play("a1");
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/cock"),Menuu.soundLevel/10.0f);
		if(Network.isServer)
			Network.Instantiate(Resources.Load("e/pirate2"),new Vector3(t.position.x,t.position.y+50,0),Quaternion.identity,0);
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/cock"),Menuu.soundLevel/10.0f);
		if(Network.isServer)
			Network.Instantiate(Resources.Load("e/pirate2"),new Vector3(t.position.x,t.position.y+50,0),Quaternion.identity,0);
	}
	
	void Update()
	{
		// Z is pinned to 0 every frame so physics cannot push the boss off the 2D plane.
		t.position=new Vector3(t.position.x,t.position.y,0);
		// Velocity is set only on the server, only with a target and an active move, and not while
		// knocking is set.
		if(Network.isServer && target && moving && !knocking){
			r.velocity=dir*spd;
		}
	}
}
