/*
 * A structure that reacts when a locally owned object on layer 8 enters its trigger, and does so
 * once per peer. The server acts at once, while a client plays the sound and animation and asks
 * the server by RPC. The server then rolls once: a worm is network-spawned, or every peer drops
 * three local item pickups.
 */
using MonoBehaviour = UnityEngine.MonoBehaviour;
using RPC=UnityEngine.RPC;
using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using Application = UnityEngine.Application;
using Screen = UnityEngine.Screen;
using GUIStyle = UnityEngine.GUIStyle;
using Rect = UnityEngine.Rect;
using GUIContent = UnityEngine.GUIContent;
using FontStyle = UnityEngine.FontStyle;
using GUI = UnityEngine.GUI;
using GUILayout = UnityEngine.GUILayout;
using Time = UnityEngine.Time;
using Resources = UnityEngine.Resources;
using RPCMode = UnityEngine.RPCMode;
using NetworkView = UnityEngine.NetworkView;
using Quaternion = UnityEngine.Quaternion;
using GameObject = UnityEngine.GameObject;
using Material = UnityEngine.Material;
using Renderer = UnityEngine.Renderer;
using Collider = UnityEngine.Collider;
using Network = UnityEngine.Network;
using AudioSource = UnityEngine.AudioSource;
using AudioClip = UnityEngine.AudioClip;
using Animation = UnityEngine.Animation;
using WaitForSeconds = UnityEngine.WaitForSeconds;

public class AncientBuilding: MonoBehaviour
{	
	public GameObject face;
	public Material face1;
	bool spawning = false;public AncientBuilding ()
	{
	}
	void Awake()
	{	
		// In challenge levels the face renderer gets the alternate material.
		if(GameScript.challengeLevel > 0){
				face.GetComponent<Renderer>().material = face1;
		}
		
	}
	bool spawned = false;
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.layer == 8)
		{
			// Only the peer that owns the entering object reacts, so each peer reports only its
			// own player.
			if(c.gameObject.GetComponent<NetworkView>().viewID.isMine)
			{
				SpawnWorm();
			}
		}
	}
	void SpawnWorm()
	{
		// spawned makes this run once per peer, however many times the trigger fires.
		if(!spawned){
			spawned = true;
			if(Network.isServer){
				GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/ancientB") as AudioClip, Menuu.soundLevel / 10);
				SpawnW();
			}
			else{
				GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/ancientB") as AudioClip, Menuu.soundLevel / 10);
				// The client cannot spawn networked objects itself, so it asks the server to run
				// SpawnW.
				gameObject.GetComponent<NetworkView>().RPC("SpawnW", RPCMode.Server);
				GetComponent<Animation>().Play();
			}
		}
	}
	
	[RPC]void SpawnW()
	{if(!spawning){spawning = true;
		// Range(0, 3) returns 0, 1 or 2, so the worm comes out one time in three and the item drop
		// two times in three.
		if(UnityEngine.Random.Range(0, 3) == 0){
		StartCoroutine(F());}
		else{StartCoroutine(M());}
		spawned = true;
	}
	}
	
	System.Collections.IEnumerator F()
	{
		GetComponent<Animation>().Play();
		yield return new WaitForSeconds(1);
		// Instantiated over the network so every peer sees the same worm.
		Network.Instantiate(Resources.Load("e/ancientWorm"), transform.position, Quaternion.identity, 0);
		spawned = true;
	}
	System.Collections.IEnumerator M()
	{
		GetComponent<Animation>().Play();
		// Sent to all peers so each of them creates its own pickups.
		GetComponent<NetworkView>().RPC("DropLocal", RPCMode.All);
		spawned = true;
		yield return null;
	}
	[RPC]
	void DropLocal(){
		// Each item has id 57, a quantity from 1 to 4 and an exp value from 5 to 34, because the
		// upper bounds of integer Range are exclusive.
		Item item = new Item(57, UnityEngine.Random.Range(1, 5), UnityEngine.Random.Range(5, 35), 0, 0, new int[]{0,0,0}, new int[]{0, 0, 0});
		// The item is packed as eleven ints in this order: id, q, exp, tier, corrupted, the three
		// aspects, then the three aspect levels. This matches what InitL receives.
		int[] e = new int[]{item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2]};
		GameObject g = (GameObject)Instantiate(Resources.Load("i3"), transform.position, Quaternion.identity);
		g.SendMessage("InitL", e);
		
		item = new Item(57, UnityEngine.Random.Range(1, 5), UnityEngine.Random.Range(5, 35), 0, 0, new int[]{0,0,0}, new int[]{0, 0, 0});
		e = new int[]{item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2]};
		GameObject gm = (GameObject)Instantiate(Resources.Load("i3"), transform.position, Quaternion.identity);
		gm.SendMessage("InitL", e);
		
		item = new Item(57, UnityEngine.Random.Range(1, 5), UnityEngine.Random.Range(5, 35), 0, 0, new int[]{0,0,0}, new int[]{0, 0, 0});
		e = new int[]{item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2]};
		GameObject gm1 = (GameObject)Instantiate(Resources.Load("i3"), transform.position, Quaternion.identity);
		gm1.SendMessage("InitL", e);
	}
	
	
	
}
