/*
 * Handles an experience orb that bursts out for 0.2 s, then homes in on whatever layer-8 object
 * touches it. Claims are handled once: locally through Request, or across the network through Set,
 * which pays the claiming player via Success and hides the orb on all peers with a buffered Die.
 * Unclaimed orbs hide after 20 s, and every path destroys the object 5 s after it is hidden.
 */
using UnityEngine;
using System.Collections;

public class EXPScript : MonoBehaviour
{
	public int exp;
	private Transform t;
	private Rigidbody r;
	private bool bursting=false;
	private float modifier;
	private bool canPickUp=false;
	/// <summary>
	/// Guards both claim paths so only the first Request or Set pays out experience.
	/// </summary>
	private bool pickedUp=false;
	private GameObject target;
	private Vector3 vdir;
	
	void Awake()
	{
		t=transform;
		r=GetComponent<Rigidbody>();
		StartCoroutine(Dying());
		StartCoroutine(Burst());
	}
	
	IEnumerator Dying()
	{
		yield return new WaitForSeconds(20);
		StartCoroutine(Exile());
		Die();
	}
	
	void Update()
	{
		if(bursting){
			t.Translate(vdir*Time.deltaTime);
		}
		else if(canPickUp && target!=null){
			Vector3 dif=target.transform.position-t.position;
			dif=new Vector3(dif.x,dif.y,0);
			dif.Normalize();
			t.Translate(dif*20f*Time.deltaTime);
		}
	}
	
	void Request()
	{
		if(! pickedUp){
			pickedUp=true;
			Camera.main.SendMessage("AddExp",exp);
			StartCoroutine(Exile());
			Die();
		}
	}
	
	[RPC]
	void Set(NetworkPlayer p)
	{
		if(!pickedUp){
			pickedUp=true;
			GetComponent<NetworkView>().RPC("Success",p);
			StartCoroutine(Exile());
			// Buffered so peers joining later also run Die and never see the claimed orb.
			GetComponent<NetworkView>().RPC("Die",RPCMode.AllBuffered);
		}
		
	}
	
	IEnumerator Exile()
	{
		yield return new WaitForSeconds(5.0f);
		Destroy(gameObject);
	}
	
	[RPC]
	void Die()
	{
		// The orb is moved far off-screen and made kinematic instead of being destroyed at once;
		// Exile destroys it 5 s later.
		transform.position=new Vector3(-100,-500,0);
		Menuu.characterStat[2]++;
		GetComponent<Rigidbody>().isKinematic=true;
	}
	
	[RPC]
	void Success()
	{
		Camera.main.gameObject.SendMessage("AddExp",exp);
	}
	
	IEnumerator Burst()
	{
		int dir=Random.Range(0,2);
		if(dir==0){
			modifier=-4;
		}
		else{
			modifier=4;
		}
		bursting=true;
		// X is ±4 times -3..3 times 2, i.e. a multiple of 8 between -24 and 24, and y is an even
		// value from -12 to 12; applied for 0.2 s, a 24-unit x shifts the orb 4.8 units.
		vdir= new Vector3(modifier*Random.Range(-3,4)*2,Random.Range(-6,7)*2,0);
		yield return new WaitForSeconds(0.2f);
		bursting=false;
		canPickUp=true;
		// The collider turns on only after the burst, so pickup cannot begin mid-flight.
		GetComponent<Collider>().enabled=true;
	}
	
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.layer==8){
			target=c.gameObject;
		}
	}
}
