/*
 * Drives a helper droid that hovers at a random offset above its player while idle and, once
 * activated with a point, flies there and gathers. While gathering, a pulsing box collider raises
 * trigger hits on ore, plants, trees and bug spots, and each hit is forwarded to the server. Only
 * the owning peer moves the droid, gathers and runs its timers; AnimOn, AnimOff and Anim are
 * broadcast so every peer sees its state. CheckToBeDone ends an activation after about 1.2 s
 * without a hit. SetStats can turn one kind of droid into a turret that fires at the mouse every
 * second, and Exile removes the droid over the network after 5 s.
 */
using UnityEngine;
using System.Collections;

public class DroidScript : MonoBehaviour
{
	public int id;
	public int trueID;
	public int miningLevel;
	public int gatheringLevel;
	public int woodcuttingLevel;
	
	public GameObject e;
	public Transform player;
	private Transform t;
	private float y;
	private float x;
	/// <summary>
	/// When false, Update picks a new hover offset on its next frame; RandomizeTarget clears it
	/// every 0.5 to 1.5 s.
	/// </summary>
	private bool randomizing=false;
	private Vector3 mousePos;
	private bool activated=false;
	private Ray ray;
	private RaycastHit hit;
	private BoxCollider bc;
	private bool exiling=false;
	private bool animating=false;
	/// <summary>
	/// Counts 0.4 s ticks without a hit while activated; every successful trigger in OnTriggerEnter
	/// resets it to 0.
	/// </summary>
	private int idleCounter=0;
	private GameScript gameScript;
	
	/// <summary>
	/// Set while a CheckToBeDone loop is running so OnEnable does not start a second one.
	/// </summary>
	private bool checking=false;
	
	void Awake()
	{
		gameScript=(GameScript)Camera.main.gameObject.GetComponent("GameScript");
		// Only the owner caches t and bc, so Activate, Gather and Update depend on running on the
		// owning peer.
		if(GetComponent<NetworkView>().isMine){
			t=transform;
			
			bc=(BoxCollider)gameObject.GetComponent("BoxCollider");
		}
		transform.parent=null;
		
		// The coroutine sets checking before its first yield, so the OnEnable that follows Awake
		// sees it and skips starting a duplicate.
		StartCoroutine(CheckToBeDone());

				
	}
	
	IEnumerator CheckToBeDone()
	{
		checking=true;
		while(gameObject.activeSelf){
			yield return new WaitForSeconds(0.4f);
			if(activated){
				idleCounter++;
				// Three ticks of 0.4 s give roughly 1.2 s of idling before the droid releases its
				// slot in gameScript.activated and goes back to hovering.
				if(idleCounter>=3){
					idleCounter=0;
					gameScript.activated[id]=false;
					Deactivate();
				}
			}
			else{
				idleCounter=0;
			}
		}
		checking=false;
	}
	
	[RPC]
	void Anim()
	{
		e.GetComponent<Animation>().Play();
	}
	
	void Init()
	{
	}
	
	void OnDisable()
	{
		// Unity stops coroutines when the object is deactivated, so the flag is cleared to let
		// OnEnable restart the loop.
		checking=false;
	}
	
	void OnEnable()
	{
		gameScript=(GameScript)Camera.main.gameObject.GetComponent("GameScript");
		if(GetComponent<NetworkView>().isMine){
			StartCoroutine(RandomizeTarget());
			if(!checking){
				StartCoroutine(CheckToBeDone());
			}
		}
	}
	
	IEnumerator RandomizeTarget()
	{
		while(true){
			// Random.Range with ints excludes the upper bound, so the wait is 1, 2 or 3 times 0.5
			// s.
			yield return new WaitForSeconds(Random.Range(1,4)*0.5f);
			randomizing=false;
		}

	}
	
	void Activate(Vector3 v)
	{
		mousePos=v;
		t.parent=null;
		// Z is forced to 0 so the Lerp in Update keeps the droid on the gameplay plane.
		mousePos=new Vector3(mousePos.x,mousePos.y,0);
		activated=true;
		StartCoroutine(Gather());
		GetComponent<NetworkView>().RPC("AnimOn",RPCMode.All);
	}
	
	[RPC]
	void AnimOn()
	{
		animating=true;
	}
	
	[RPC]
	void AnimOff()
	{
		animating=false;
	}
	
	void Deactivate()
	{
		activated=false;
		GetComponent<NetworkView>().RPC("AnimOff",RPCMode.All);
		
	}
	
	IEnumerator Gather()
	{
		while(true){
			if(!activated)
				break;
			yield return new WaitForSeconds(0.3f);
			// Toggling the collider every 0.3 s makes it re-enter overlapping resources, so a
			// droid parked on a rock keeps producing OnTriggerEnter hits; the loop exits once
			// Deactivate clears activated.
			bc.enabled=!bc.enabled;
		}
	}
	
	[RPC]
	void Exile()
	{
		exiling=true;
		StartCoroutine(DieReal());
	}
	
	IEnumerator DieReal()
	{
		yield return new WaitForSeconds(5.0f);
		// Buffered RPCs for this view are dropped before the networked destroy so late joiners do
		// not replay them on a missing object.
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Network.Destroy(gameObject);
	}
	
	IEnumerator Attack()
	{
		while(true){
			if(GameScript.combatMode){
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/turretS"),Menuu.soundLevel/10.0f);
				// The aim vector runs from the droid to the mouse's world position, so the shot
				// travels toward the cursor.
				Vector3 targ=Camera.main.ScreenToWorldPoint(Input.mousePosition)-transform.position;
				Package2 pack=new Package2(targ,5,GameScript.equippedIDs[0],GameScript.MODS[10]);
				GameObject proj=(GameObject)Instantiate((GameObject)Resources.Load("spec/silversh"),transform.position,Quaternion.identity);
				proj.SendMessage("Set",pack);
				// Other peers get id 400, which ShootProjectile maps to the same silversh prefab
				// spawned locally here.
				GetComponent<NetworkView>().RPC("ShootProjectile",RPCMode.Others,400,targ,5);
			}
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	[RPC]
	void ShootProjectile(int id,Vector3 targ,int dmg)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/turretS"),Menuu.soundLevel/10.0f);
		// Id 900 adds an explosion and then still falls through to the generic branch, loading
		// "proj/shot900".
		if(id==900){
			Instantiate(Resources.Load("explode"),transform.position,Quaternion.identity);
		}
		GameObject proj;
		if(id==301){
			proj=(GameObject)Instantiate((GameObject)Resources.Load("proj/lightning"),transform.position,Quaternion.identity);
		}
		else if(id==400){
			proj=(GameObject)Instantiate((GameObject)Resources.Load("spec/silversh"),transform.position,Quaternion.identity);
		}
		else{
			// Any other id builds the path from the number, e.g. id 12 loads "proj/shot12".
			proj=(GameObject)Instantiate((GameObject)Resources.Load("proj/shot"+id),transform.position,Quaternion.identity);
		}
		Package2 pack=new Package2(targ,dmg,id,GameScript.MODS[10]);
		proj.SendMessage("Set",pack);
	}
		
	void SetStats(int st)
	{
		trueID=st;
		
		// Only trueID 1030 starts the firing loop; all other values only set the levels.
		if(trueID==1030){	//attack bot
			StartCoroutine(Attack());
		}
		// Every level is 1, so each level check in OnTriggerEnter passes.
		miningLevel=1;
		gatheringLevel=1;
		woodcuttingLevel=1;
	}
	
	void OnTriggerEnter(Collider c)
	{	
		// Hits count only on layer 10, only during an activation, and only on the owner, so a
		// trigger is reported once rather than by every peer.
		if(c.gameObject.layer==10 && activated && GetComponent<NetworkView>().isMine){
			string objName=c.gameObject.name;
			if(miningLevel>0 && objName=="ore"){
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/ore"),Menuu.soundLevel/10.0f);
				idleCounter=0;
				// The server applies the hit directly, while a client asks the server through an
				// RPC so resource state changes in one place.
				if(Network.isServer)
					c.gameObject.SendMessage("HitOre");
				else
					c.gameObject.GetComponent<NetworkView>().RPC("HitOre",RPCMode.Server);
				GetComponent<NetworkView>().RPC("Anim",RPCMode.All);
			}
			if(gatheringLevel>0 && objName=="plant"){
				idleCounter=0;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/plant"),Menuu.soundLevel/10.0f);
				if(Network.isServer)
					c.gameObject.SendMessage("HitPlant");
				else
					c.gameObject.GetComponent<NetworkView>().RPC("HitPlant",RPCMode.Server);
				GetComponent<NetworkView>().RPC("Anim",RPCMode.All);
			}
			if(woodcuttingLevel>0 && objName=="tree"){
				idleCounter=0;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/tree"),Menuu.soundLevel/10.0f);
				// Trees send HitPlant, the same message as plants.
				if(Network.isServer)
					c.gameObject.SendMessage("HitPlant");
				else
					c.gameObject.GetComponent<NetworkView>().RPC("HitPlant",RPCMode.Server);
				GetComponent<NetworkView>().RPC("Anim",RPCMode.All);
			}
			if(objName=="bugspot"){
				idleCounter=0;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/netSwing"),Menuu.soundLevel/10.0f);
				if(Network.isServer)
					c.gameObject.SendMessage("HitBug");
				else
					c.gameObject.GetComponent<NetworkView>().RPC("HitBug",RPCMode.Server);
				GetComponent<NetworkView>().RPC("Anim",RPCMode.All);
			}
		}
	}
	
	void Update()
	{
		if(player && GetComponent<NetworkView>().isMine){
			if(!activated){
				if(!randomizing){
					randomizing=true;
					// Integer ranges give x from -5 to 5 and y from 3 to 6, so after the 0.7 scale
					// the droid hovers between -3.5 and 3.5 sideways and 2.1 to 4.2 above the
					// player.
					x=Random.Range(-5,6)*0.7f;
					y=Random.Range(3,7)*0.7f;
				}
				Vector3 targ=new Vector3(player.position.x+x,player.position.y+y,0);
				// The blend uses Time.fixedDeltaTime as a fixed factor each frame; with a 0.02 s
				// step it moves 4% of the remaining distance per frame, and 8% when activated.
				t.position=Vector3.Lerp(t.position,targ,2*Time.fixedDeltaTime);
			}
			else{
				t.position=Vector3.Lerp(t.position,mousePos,4*Time.fixedDeltaTime);
			}

		}
	}
}
