/*
 * Moves a single projectile and ends its life. Spawners set it up after it is created through one
 * of the setup methods or RPCs. These store a heading, usually set damage, and set init. Update
 * moves a non-staff projectile only once init is set, and picks its path from its flags and
 * special; staff projectiles move only on the server. Die, DieNetwork and DieStaff share the dying
 * flag, so only the first one started does anything. That coroutine parks the object with hide and
 * destroys it a few seconds later. OnTriggerEnter passes damage and x position to objects it hits
 * on two layers.
 */
using UnityEngine;
using System.Collections;
using System;
public class Projectile : MonoBehaviour
{
	public bool isAzazelExplode;
	public bool isMega;
	public bool isSwathe;
	public bool onlyHorizontal;
	public bool onlyVertical;
	public bool isfractured;
	public bool isPerceval;
	public bool isFlame;
	public bool shroomwiz;
	public bool isBoomerang;
	public bool tyrannog;
	public bool molochExplode;
	public bool moloch;
	public bool treant;
	public bool nohideoncontact;
	public GameObject particleAtalanta;
	/// <summary>
	/// Heading used only by the boomerang staff path in Update, set by Boomerang.
	/// </summary>
	Vector3 dir22;
	public bool gunorcannon;
	public bool noknockback;
	/// <summary>
	/// 1 is the server-side lightning spawner, 2 moves horizontally and starts Die in Awake, 0
	/// means none.
	/// </summary>
	public int special;
	public bool networkedProjectile;
	public bool isStaff;
	public bool isGauntlet;
	public bool isEnemy;
	/// <summary>
	/// Oscillate flips its sign every 0.5s and treant movement adds it to dir.y, so the path
	/// zigzags between +20 and -20.
	/// </summary>
	float bonusangle = 20;
	public float speed;
	/// <summary>
	/// Base lifetime in seconds; Die and DieStaff add projRange * 0.05 to it.
	/// </summary>
	public float deathTimer;
	bool returning;
	Transform t;
	Vector3 dir;
	bool exiled;
	int damage;
	bool dying;
	bool init;
	bool hidden;
	bool bursting;
	Vector3 burstDir;
	bool isController;
	bool target;
	float shift;
	/// <summary>
	/// Set by Eye; makes Die restart its timer once instead of hiding.
	/// </summary>
	bool reborn;
	float projRange;
	IEnumerator LightningShift(){
		while (true) {
			// Integer Range excludes the upper bound, giving -10..9, so shift spans -2.0 to 1.8
			// and bends special-1 movement vertically.
			shift = UnityEngine.Random.Range (-10, 10) * 0.2f;
			yield return new WaitForSeconds(0.2f);
		}		
	}
	[RPC]
	void Plasma(){

	}
	int flamedirx, flamediry;
	IEnumerator Flame(){
		while (true) {
			// Values are -10..10; Update adds flamediry to the heading's y before normalising.
			flamedirx = UnityEngine.Random.Range (-10, 11);
			flamediry = UnityEngine.Random.Range (-10, 11);
			yield return new WaitForSeconds(0.2f);
		}
	}
	void Awake(){
		if (isFlame) {
			StartCoroutine(Flame());
		}
		if (special > 0) {
			// Special 1 exists only on the server: it wobbles and is removed 2s after DieNetwork
			// hides it. For special 2, Die starts here while projRange is still 0, so a later Die
			// call from a setup method returns at once and the range adds no life.
			switch (special){
			case 1: //lightning spawner projectile
				if (Network.isServer){
					StartCoroutine(LightningShift());
					StartCoroutine(DieNetwork(2.0f));
				}
				break;
			case 2:
				StartCoroutine(Die());
				break;
			}
		}			
		
		t = transform;
		// Plain networked projectiles on the server hide after deathTimer and are removed after
		// another deathTimer; staff ones get their timer from SetStaff.
		if (isStaff){
		} else if (special == 0)
			if (networkedProjectile)
				if (Network.isServer){
					StartCoroutine(DieNetwork(deathTimer));
				}
		if (treant) {
			if (Network.isServer)
				StartCoroutine(Oscillate());
		}
	}
	IEnumerator Oscillate(){
		while (true) {
			bonusangle = -bonusangle;
			yield return new WaitForSeconds(0.5f);
		}
	}
	IEnumerator UpdatePos(){
		// Runs only on the controlling peer and stops once hidden; every 0.3s the mouse's world
		// point steers the projectile, applied directly on the server or sent there, since only
		// the server moves staff projectiles.
		while (!hidden){
			Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (Network.isServer){
				if (isController){
					StaffTarget(mPos);
				}
			} else {
				if (isController){
					GetComponent<NetworkView>().RPC("StaffTarget",RPCMode.Server,mPos);
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
	[RPC]
	void StaffTarget(Vector3 mPos){
		// z is dropped so movement stays in the 2D plane.
		dir = mPos-t.position;
		dir = new Vector3(dir.x,dir.y,0);
	}
	void SetDemon(Vector3 tt){

		Instantiate(Resources.Load("demonburst"),transform.position,Quaternion.identity);
		// QueenAge's Bolt2 passes a point 5 units to one side at the same height, so this heading
		// is horizontal.
		Vector3 dir = tt - t.position;
		StartCoroutine(Die());
		this.dir = new Vector3(dir.x,dir.y,0);
		init = true;
	}
	void EnemySet(Vector3 tt){
		
		Vector3 dir = tt - t.position;
		StartCoroutine(Die());
		this.dir = new Vector3(dir.x,dir.y,0);
		if (onlyHorizontal){
			this.dir = new Vector3(dir.x,0,0);
		}
		init = true;
		// Every peer spawns its own explosion effect 0.7s later; skipped in town.
		if (molochExplode && ! GameScript.isTown) {
			gameObject.GetComponent<NetworkView>().RPC("MolochExplode",RPCMode.All);
		}
		else if (isAzazelExplode && !GameScript.isTown){
			gameObject.GetComponent<NetworkView>().RPC("AzazelExplode",RPCMode.All);
		}
        // Until these coroutines run, Update drifts the projectile down (moloch) or up (tyrannog);
        // each then aims at the fixed point tt and clears its flag, switching Update to the plain
        // heading. The shroomwiz delay is 0.1 * 1..7 seconds.
        if(moloch && Network.isServer)
            StartCoroutine(Moloch(tt));
		else if (tyrannog && Network.isServer)
            StartCoroutine(Tyrannogy(tt));
	}
	[RPC]
	void MolochExplode(){
		StartCoroutine(MolochExplode2());
	}
	IEnumerator MolochExplode2(){
		yield return new WaitForSeconds(0.7f);
		Instantiate(Resources.Load("haz/mExplode"),transform.position,Quaternion.identity);

	}
	[RPC]
	void AzazelExplode(){
		StartCoroutine(AzazelExplode2());
	}
	IEnumerator AzazelExplode2(){
		yield return new WaitForSeconds(0.7f);
		Instantiate(Resources.Load("haz/mExplode2"),transform.position,Quaternion.identity);
		
	}
	
	

	IEnumerator Moloch(Vector3 truedood){
        yield return new WaitForSeconds(0.5f);
        dir = truedood - t.position;
        moloch = false;
	} IEnumerator Tyrannogy(Vector3 truedood){
		if (shroomwiz)
			yield return new WaitForSeconds(0.1f * UnityEngine.Random.Range(1,8));
		else
        yield return new WaitForSeconds(0.3f);
        dir = truedood - t.position;
        tyrannog = false;
	}
	void SpitterSet(){
		// Straight up; damage is not set and no death timer is started here.
		dir = new Vector3(0,1,0);
		init = true;
	}
	void Set(Package2 d){
		damage = d.damage;
		dir = new Vector3(d.dir.x,d.dir.y,0);
		if (onlyHorizontal){
			dir = new Vector3(dir.x,0,0);
		}
		projRange = d.projRange;
		// Perceval moves along its local left, because Translate uses self space, so the rotation
		// picks its path: 140-160 degrees when aimed right, 10-30 otherwise.
		if (isPerceval){
			if (d.dir.x > 0){
				transform.rotation = Quaternion.Euler (0, 0, 150 + UnityEngine.Random.Range(-10,11));
			} else {
				transform.rotation = Quaternion.Euler (0, 0, 20 + UnityEngine.Random.Range(-10,11));
			}
		}
		StartCoroutine(Die());
		init = true;
	}
	void Set5(Package5 d){
		damage = d.damage;
		dir = d.dir;
		init = true;
	}
	[RPC]
	void SetNetworked(int dmg, int id, Vector3 dir){
		this.dir = dir;
		damage = dmg;
		switch (id){
		case 301:
			StartCoroutine(LightningShift());
			break;
		}
	}
	[RPC]
	void SetStaff(int dmg, NetworkPlayer pp,int projRange){
		damage = dmg;
		this.projRange = projRange;
		init = true;
		// Every peer stores damage and range, but only the peer matching pp starts the death timer
		// and either the boomerang or mouse steering.
		if (Network.player == pp){
			isController = true;
			StartCoroutine(DieStaff(2.0f));
			if (isBoomerang){
				StartCoroutine(Boomerang());
			} else {
				StartCoroutine(UpdatePos());
			}
		}
	}
	IEnumerator Boomerang(){
		// Flies toward the mouse for 1s, then aims once at the player's position at that moment,
		// with no tracking afterwards.
		Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		dir22 = mPos-t.position;
		returning = false;
		yield return new WaitForSeconds(1f);
		returning = true;
		dir22 = MenuScript.player.transform.position -t.position;
	}
	void Set2(Package3 d){
		damage = d.damage;
		burstDir = d.burst;
		projRange = d.projRange;
		StartCoroutine(Die());
		// d.dir is treated as a target point, since Burst subtracts the current position from it.
		StartCoroutine(Burst(d.dir));
	}
	IEnumerator Burst(Vector3 targ){
		// Timeline: drift along burstDir at 5 units/s for 0.1s (1.1s if fractured), aim at targ,
		// rest 0.4s, then init starts normal flight.
		bursting = true;
		yield return new WaitForSeconds(0.1f);
		if (isfractured){
			yield return new WaitForSeconds(1.0f);
	}
		dir = targ-t.position;
		dir = new Vector3(dir.x,dir.y,0);
		if (onlyHorizontal){

			dir = new Vector3(dir.x,0,0);
		} else if (onlyVertical){
			dir = Vector3.up;
		}
		bursting = false;
		yield return new WaitForSeconds (0.4f);
		init = true;
	}
	void Exile(){
		// Buffered RPCs are dropped first so joining peers do not replay calls for a destroyed
		// view.
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Network.Destroy (gameObject);
	}
	[RPC]
	void hide(){
		hidden = true;
		// Parks the object rather than destroying it; hidden stops the Update branches that test
		// it and ends UpdatePos.
		t.position = new Vector3(-500,-500,-500);
	}
	IEnumerator Die(){
		if (!dying) {

			dying = true;
			// Example: deathTimer 1 and projRange 10 wait 1.5s.
			yield return new WaitForSeconds (deathTimer + projRange * 0.05f);
			if (!reborn) {
				hide ();
				if (networkedProjectile) {
					// Buffered, so peers joining during the 5s before removal also see it hidden.
					gameObject.GetComponent<NetworkView> ().RPC ("hide", RPCMode.AllBuffered);
					hidden = true;
					yield return new WaitForSeconds (5f);
					Network.RemoveRPCs (GetComponent<NetworkView> ().viewID);
					Network.Destroy (gameObject);
				} else {
					hidden = true;
					yield return new WaitForSeconds (5f);
					Destroy (gameObject);
				}
			}
			else {
				// Eye granted one more life: clear both flags and run the full timer again.
				reborn =false;
				dying = false;
				StartCoroutine(Die());
			}
		}
	}
	IEnumerator DieNetwork (float w){
		if (!dying) {
			dying = true;
			// Waits deathTimer only, with no range bonus; this hide RPC is unbuffered, unlike Die
			// and DieStaff.
			yield return new WaitForSeconds (deathTimer);
			hide ();
			gameObject.GetComponent<NetworkView> ().RPC ("hide", RPCMode.All);
			hidden = true;
			yield return new WaitForSeconds (w);
			Exile ();
			
		}
	}
	IEnumerator DieStaff (float w){
		if (!dying) {
			dying = true;
			yield return new WaitForSeconds (deathTimer + projRange * 0.05f);
			hide ();
			GetComponent<NetworkView> ().RPC ("hide", RPCMode.AllBuffered);
			hidden = true;
			yield return new WaitForSeconds (w);
			Network.RemoveRPCs (GetComponent<NetworkView> ().viewID);
			Network.Destroy (gameObject);
			
		}
	}
	[RPC]
	void DieN(){
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Network.Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		// Special-1 server projectiles move here whether or not init or hidden is set, with shift
		// added to y after normalising.
		if (Network.isServer)
			if (networkedProjectile)
			if (special == 1){
				t.Translate(new Vector3(dir.normalized.x,dir.normalized.y+shift,0) * speed * Time.deltaTime);
			}
		if (isStaff) 
		if (!hidden) {	
			if (init){
			if (Network.isServer) {
				float bonusSpeed = 0;
				if (isSwathe){
						bonusSpeed = 10;
					}
						if (isBoomerang){
							dir22 = new Vector3(dir22.x,dir22.y,0);
							t.Translate(dir22.normalized * (speed+bonusSpeed) * Time.deltaTime);
						} else {
							t.Translate(dir.normalized * (speed+bonusSpeed) * Time.deltaTime);
						}
				}
			}
			
			}
		// When this fails (staff, not yet init, or hidden), a bursting projectile drifts along
		// burstDir instead. The else-chain below hangs on special > 0, so special projectiles skip
		// the flag branches and only special 2 moves.
		if (!isStaff && init && !hidden) {
				if (special >0)
				switch (special){
				case 2:
					t.Translate(new Vector3(dir.normalized.x,0,0) * speed * Time.deltaTime);
					break;
				}
				else if (treant){
					Vector3 final = new Vector3(dir.x,dir.y+bonusangle,0);
					t.Translate(final.normalized * speed * Time.deltaTime);
				}
			else if (moloch)
				t.Translate(Vector3.down * speed * Time.deltaTime);
			else if (tyrannog)
				t.Translate(Vector3.up * speed * Time.deltaTime);
			else if (isFlame)
				t.Translate(new Vector3(dir.x,dir.y+flamediry,0).normalized * speed * Time.deltaTime);
			else if (isPerceval)
				t.Translate(Vector3.left * 20 *  Time.deltaTime);
			else
				t.Translate(dir.normalized * speed * Time.deltaTime);
		}
		else if (bursting)
			t.Translate(burstDir * 5 * Time.deltaTime);
		
	}
	void Eye(int a){
		// Only gun or cannon shots, once per life: damage rises by a and speed 10 becomes 12, and
		// reborn makes Die extend life.
		if (!reborn && gunorcannon){
			damage += a;
			reborn = true;
			particleAtalanta.SetActive(true);
			speed *=1.2f;
		}
	}
	void OnTriggerEnter(Collider c){
		if (!isEnemy)
		if (c.gameObject.layer == 9 || c.gameObject.layer == 28) {
			// Damage and this x for the TD handler; noknockback replaces x with -100.
			float[] send = new Single[2]{damage,t.position.x};
			if (noknockback)
				send[1] = -100;
			// Only the server applies damage and prime; both sides hide on contact unless
			// nohideoncontact is set.
			if (Network.isServer){
				c.gameObject.SendMessage("TD",send);
				if (isMega){
					c.gameObject.SendMessage("prime",SendMessageOptions.DontRequireReceiver);
				}
				if (!nohideoncontact)
				hide ();
			} else {
					if (!nohideoncontact)
				hide ();
				}
			
		}
	}
}
