using UnityEngine;
using System.Collections;

public partial class PlayerScript : MonoBehaviour
{
	/// <summary>
	/// 2048 is bit 11, the ground layer, as in DustScript.
	/// </summary>
	LayerMask mask = 2048;
	/// <summary>
	/// 8192 is bit 13, the layer of NPCs, stations and portals (PlayerTrigger).
	/// </summary>
	LayerMask interactMask = 8192;
	bool confused;
	bool poisoning, freezing, burning;

	void Update () {
		if (GetComponent<NetworkView>().isMine) {
			Move ();
			// The fire input attacks only in combat mode, one swing or shot at a time.
			if (GameScript.combatMode && canAttack && !attacking && !hyper && Input.GetMouseButtonDown(0)) {
				StartCoroutine(Attack());
			}
			// A click on the NPC, station or portal the player stands at starts it once; it holds
			// until the talk or the menu is gone again.
			if (interacting && !gameScript.menuTalking.activeSelf && !gameScript.inventoryMain.activeSelf)
				interacting = false;
			if (canInteract && !interacting && !GameScript.combatMode && !gameScript.inventoryMain.activeSelf && Input.GetMouseButtonDown(0)) {
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray,out hit,20f,interactMask) && hit.transform.gameObject == curInteractObj)
					Interact();
			}
		}
		// Blades and darkfire turn on every peer, so every copy shows them around its player.
		if (photonBlades.activeSelf)
			photonBlades.transform.Rotate(0,0,360*Time.deltaTime);
		if (megaslash.activeSelf)
			megaslash.transform.Rotate(0,0,360*Time.deltaTime);
		if (darkFire.activeSelf)
			darkFire.transform.Rotate(0,0,-360*Time.deltaTime);
	}

	void Move () {
		float h = Input.GetAxis("Horizontal");
		if (confused)
			h = -h;
		if (immobile)
			h = 0;
		// Knockback and dashes keep their own velocity until they end.
		if (!knocking && !dashing)
			r.velocity = new Vector3(h*spd,r.velocity.y,0);
		if (h > 0)
			e.transform.localRotation = Quaternion.Euler(0,0,0);
		else if (h < 0)
			e.transform.localRotation = Quaternion.Euler(0,180,0);

		bool wasGrounded = grounded;
		ray = new Ray(t.position,-Vector3.up);
		grounded = Physics.Raycast(ray,out hit,1.1f,mask);
		// Landing ends the fall and gives the jumps back. Gravity pulls from a jump or a step off
		// the ground until the next landing.
		if (grounded && r.velocity.y <= 0) {
			r.velocity = new Vector3(r.velocity.x,0,0);
			r.useGravity = false;
			jumps = 0;
			jumping = false;
		}
		else if (wasGrounded && !grounded)
			r.useGravity = true;
		if (Input.GetButtonDown("Jump") && !immobile && jumps < maxJumps) {
			jumps ++;
			jumping = true;
			r.useGravity = true;
			r.velocity = new Vector3(r.velocity.x,jumpValue,0);
		}
	}

	/// <summary>
	/// Guns (400-449) and cannons (450-499) shoot through the projectile maker; staves (550-599)
	/// put their shot into the world, which SetStaff steers to the mouse; every other weapon
	/// swings the attack cube, which deals the damage itself.
	/// </summary>
	IEnumerator Attack () {
		attacking = true;
		int id = GameScript.equippedIDs[0];
		if (id >= 400 && id < 500) {
			Vector3 targ = MouseDir(shot.position);
			NetworkView nView = projectileMaker.GetComponent<NetworkView>();
			// Every peer spawns its own copy of the shot; the buffered call is cleared by the maker.
			nView.RPC("SpawnProjectile",RPCMode.AllBuffered,Network.AllocateViewID(),id,targ,gameScript.GetFinalStat(2));
			if (triple) {
				triple = false;
				particleTriple.SetActive(false);
				nView.RPC("SpawnProjectile",RPCMode.AllBuffered,Network.AllocateViewID(),id,Quaternion.Euler(0,0,15)*targ,gameScript.GetFinalStat(2));
				nView.RPC("SpawnProjectile",RPCMode.AllBuffered,Network.AllocateViewID(),id,Quaternion.Euler(0,0,-15)*targ,gameScript.GetFinalStat(2));
			}
			yield return new WaitForSeconds(0.3f);
		} else if (id >= 550 && id < 600) {
			GameObject staffShot = (GameObject)Network.Instantiate(Resources.Load("proj/shot"+id),new Vector3(shot.position.x,shot.position.y,0),Quaternion.identity,0);
			staffShot.GetComponent<NetworkView>().RPC("SetStaff",RPCMode.All,gameScript.GetFinalStat(4),Network.player,GameScript.MODS[10]);
			yield return new WaitForSeconds(0.3f);
		} else {
			// The cube's collider sits in front of the player, so it turns with the facing.
			attackCube.transform.localRotation = e.transform.localRotation;
			attackCube.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			attackCube.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
		attacking = false;
	}

	void CanInteract (GameObject g) {
		curInteractObj = g;
		canInteract = true;
	}

	/// <summary>
	/// The object's name is the GameScript entry point it starts: an NPC's talk (NPCGafgard) or a
	/// station's menu (GearForge, Storage...). A portal leads to the biome PlanetTele set it to, and
	/// from a biome back to the ship (99).
	/// </summary>
	void Interact () {
		interacting = true;
		if (curInteractObj.name == "portal") {
			int biome = GameScript.inInstance ? 99 : gameScript.nextBiome;
			SpawnerScript.curBiome = biome;
			gameScript.TeleportPlayer(biome);
		}
		else
			gameScript.SendMessage(curInteractObj.name);
	}

	Vector3 MouseDir (Vector3 from) {
		Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		return new Vector3(mPos.x-from.x,mPos.y-from.y,0);
	}

	/// <summary>
	/// Spawns a skill shot on this peer and sets it up as a player shot; Projectile sends the
	/// damage to enemies on the server.
	/// </summary>
	GameObject Shoot (string path, Vector3 from, Vector3 dir, int dmg) {
		GameObject proj = (GameObject)Instantiate(Resources.Load(path),new Vector3(from.x,from.y,0),Quaternion.identity);
		proj.SendMessage("Set",new Package2(dir,dmg,0,GameScript.MODS[10]));
		return proj;
	}

	[RPC]
	void SetName (string n) {
		txtName[0].text = n;
		txtName[1].text = n;
	}

	[RPC]
	void AnimE (int a) {
		StartCoroutine(AnimSpecial("e"+a));
	}
	IEnumerator AnimSpecial (string clip) {
		animSpecial = true;
		b.GetComponent<Animation>().Play(clip);
		yield return new WaitForSeconds(b.GetComponent<Animation>()[clip].length);
		animSpecial = false;
	}

	/// <summary>
	/// Item use: the use clip plays for the 0.5 s that UseItemFinal waits.
	/// </summary>
	void Use () {
		StartCoroutine(Using());
	}
	IEnumerator Using () {
		usingItem = true;
		b.GetComponent<Animation>().Play("use");
		yield return new WaitForSeconds(0.5f);
		usingItem = false;
	}

	/// <summary>
	/// Stance: 1 normal, 2 combat, which holds the weapon and offhand out.
	/// </summary>
	void CM (int a) {
		weaponObj.SetActive(a == 2);
		offhandObj.SetActive(a == 2);
		arm1Obj.SetActive(a != 2);
		arm2Obj.SetActive(a == 2);
	}

	/// <summary>
	/// Reset after a teleport: the player arrives standing still with no talk pending.
	/// </summary>
	void Initialize () {
		r.velocity = Vector3.zero;
		knocking = false;
		dashing = false;
		jumps = 0;
		ResetCurNPC();
	}

	[RPC]
	void Beam (int a) {
		StartCoroutine(Beaming());
	}
	IEnumerator Beaming () {
		bool mine = GetComponent<NetworkView>().isMine;
		// The statics belong to the local player, so only its own copy sets them.
		if (mine) {
			beaming = true;
			beamed = true;
			immobile = true;
		}
		yield return new WaitForSeconds(1);
		if (mine) {
			beaming = false;
			immobile = false;
			Reset();
		}
	}

	/// <summary>
	/// Retry from the death screen: each peer starts its character over (Retry erases and saves
	/// it) and the level loads anew, leaving the old run's enemies and loops behind; the kept
	/// player, with its droids under DM, starts the new run aboard the ship.
	/// </summary>
	[RPC]
	void ReloadLevel () {
		((GameScript)Camera.main.gameObject.GetComponent("GameScript")).Retry();
		Application.LoadLevel(Application.loadedLevel);
	}

	[RPC]
	void HEALTEXT (int n) {
		FloatText("+"+n,Color.green);
	}
	[RPC]
	void MANATEXT (int n) {
		FloatText("+"+n,new Color(0.3f,0.6f,1));
	}
	[RPC]
	void ENERGYTEXT (int n) {
		FloatText("+"+n,Color.yellow);
	}
	void FloatText (string s, Color c) {
		GameObject txt = (GameObject)Instantiate(Resources.Load("txtNum"),new Vector3(t.position.x,t.position.y+2,-3.2f),Quaternion.identity);
		txt.GetComponent<TextMesh>().text = s;
		txt.GetComponent<TextMesh>().color = c;
	}

	/// <summary>
	/// Damage from a hazard: a trickster dodge nullifies it, a bubble takes its part, and
	/// GameScript takes the rest.
	/// </summary>
	void TD (int dmg) {
		if (GetComponent<NetworkView>().isMine) {
			if (trickstering && Random.Range(0,4) == 0)
				return;
			if (bubbleStat > 0) {
				dmg -= bubbleStat;
				if (dmg < 0)
					dmg = 0;
				bubbleStat = 0;
				bubbleShield.SetActive(false);
			}
			if (dmg > 0)
				gameScript.TD(dmg);
		}
	}

	void K (float x) {
		if (!knocking)
			StartCoroutine(Knock(x));
	}
	IEnumerator Knock (float x) {
		knocking = true;
		// Away from x: a hit from the left pushes right.
		if (x < t.position.x)
			r.velocity = new Vector3(15,r.velocity.y,0);
		else
			r.velocity = new Vector3(-15,r.velocity.y,0);
		yield return new WaitForSeconds(0.2f);
		knocking = false;
	}

	// Status effects. The strength counts down by 10 a second (a cure takes 50 off); a prism
	// shield blocks them all.
	void POI (int a) {
		if (!prismCounter) {
			gameScript.poison = a;
			if (!poisoning)
				StartCoroutine(Poisoned());
		}
	}
	IEnumerator Poisoned () {
		poisoning = true;
		poisonObj.SetActive(true);
		while (gameScript.poison > 0) {
			yield return new WaitForSeconds(1);
			if (gameScript.poison > 0) {
				gameScript.TD(1);
				gameScript.poison -= 10;
				if (gameScript.poison < 0)
					gameScript.poison = 0;
			}
		}
		poisonObj.SetActive(false);
		poisoning = false;
	}
	void FRO (int a) {
		if (!prismCounter) {
			gameScript.frost = a;
			if (!freezing)
				StartCoroutine(Frozen());
		}
	}
	IEnumerator Frozen () {
		freezing = true;
		frostObj.SetActive(true);
		spd -= 4;
		while (gameScript.frost > 0) {
			yield return new WaitForSeconds(1);
			gameScript.frost -= 10;
			if (gameScript.frost < 0)
				gameScript.frost = 0;
		}
		spd += 4;
		frostObj.SetActive(false);
		freezing = false;
	}
	void BUR (int a) {
		if (!prismCounter) {
			gameScript.burn = a;
			if (!burning)
				StartCoroutine(Burned());
		}
	}
	IEnumerator Burned () {
		burning = true;
		burnObj.SetActive(true);
		while (gameScript.burn > 0) {
			yield return new WaitForSeconds(1);
			if (gameScript.burn > 0) {
				gameScript.TD(2);
				gameScript.burn -= 10;
				if (gameScript.burn < 0)
					gameScript.burn = 0;
			}
		}
		burnObj.SetActive(false);
		burning = false;
	}
	/// <summary>
	/// Confusion turns the walking input around.
	/// </summary>
	void CON (int a) {
		if (!prismCounter)
			StartCoroutine(Confused(a));
	}
	IEnumerator Confused (int a) {
		confused = true;
		yield return new WaitForSeconds(a/10f);
		confused = false;
	}
	/// <summary>
	/// Silence stops attacking.
	/// </summary>
	void SIL (int a) {
		if (!prismCounter)
			StartCoroutine(Silenced(a));
	}
	IEnumerator Silenced (int a) {
		canAttack = false;
		yield return new WaitForSeconds(a/10f);
		canAttack = true;
	}
	/// <summary>
	/// Petrify stops walking, jumping and attacking.
	/// </summary>
	void PET (int a) {
		if (!prismCounter)
			StartCoroutine(Petrified(a));
	}
	IEnumerator Petrified (int a) {
		immobile = true;
		canAttack = false;
		yield return new WaitForSeconds(a/10f);
		immobile = false;
		canAttack = true;
	}

	/// <summary>
	/// A bubble reduces the next hit by FTH/4, at most 25, for 20 seconds. A newer bubble keeps
	/// its own 20 seconds.
	/// </summary>
	[RPC]
	void Bubble2 (int fth) {
		StartCoroutine(Bubbling(fth));
	}
	IEnumerator Bubbling (int fth) {
		bubbleCounter ++;
		int c = bubbleCounter;
		bubbleStat = fth/4;
		if (bubbleStat > 25)
			bubbleStat = 25;
		bubbleShield.SetActive(true);
		yield return new WaitForSeconds(20);
		if (c == bubbleCounter) {
			bubbleStat = 0;
			bubbleShield.SetActive(false);
		}
	}
	[RPC]
	void Prism2 (int fth) {
		StartCoroutine(Prisming(fth));
	}
	IEnumerator Prisming (int fth) {
		prismCounter = true;
		prismShield.SetActive(true);
		yield return new WaitForSeconds(fth/6f);
		prismCounter = false;
		prismShield.SetActive(false);
	}
	void WardHeal (int n) {
		gameScript.RecoverHP(n);
	}
	/// <summary>
	/// Bubblegum gives this player a bubble of its own faith.
	/// </summary>
	void Bubblegum () {
		GetComponent<NetworkView>().RPC("Bubble2",RPCMode.All,gameScript.GetFinalStat(5));
	}

	// COMBAT CHIPS
	[RPC]
	void Swiftness () {
		StartCoroutine(Swift());
	}
	IEnumerator Swift () {
		if (!swiftnessBool) {
			swiftnessBool = true;
			swiftness.SetActive(true);
			spd += 7;
			yield return new WaitForSeconds(20);
			spd -= 7;
			swiftness.SetActive(false);
			swiftnessBool = false;
		}
	}

	[RPC]
	void Photon () {
		StartCoroutine(Blades(photonBlades));
	}
	[RPC]
	void Megaslash () {
		StartCoroutine(Blades(megaslash));
	}
	[RPC]
	void DarkFire () {
		StartCoroutine(Blades(darkFire));
	}
	/// <summary>
	/// The blade objects carry their own HazardScript, which picks the damage (STR, 2x STR,
	/// MAG+VIT); they turn in Update for 20 seconds.
	/// </summary>
	IEnumerator Blades (GameObject blades) {
		blades.SetActive(true);
		yield return new WaitForSeconds(20);
		blades.SetActive(false);
	}

	[RPC]
	void Savage () {
		StartCoroutine(Dash());
	}
	IEnumerator Dash () {
		savage = true;
		if (GetComponent<NetworkView>().isMine) {
			Vector3 dir = MouseDir(t.position).normalized;
			Shoot("proj/savageBall",t.position,-dir,gameScript.GetFinalStat(1));
			dashing = true;
			r.velocity = dir*(40+fspd);
		}
		yield return new WaitForSeconds(0.2f);
		if (dashing) {
			dashing = false;
			r.velocity = Vector3.zero;
		}
		savage = false;
	}

	[RPC]
	void TripleS () {
		triple = true;
		particleTriple.SetActive(true);
	}

	void Plasma () {
		StartCoroutine(ThrowPlasma());
	}
	IEnumerator ThrowPlasma () {
		GameObject gadget = (GameObject)Instantiate(Resources.Load("spec/plasma"),new Vector3(shot.position.x,shot.position.y,0),Quaternion.identity);
		// It reaches the cursor as the one-second fuse runs out.
		gadget.GetComponent<Rigidbody>().velocity = MouseDir(shot.position);
		yield return new WaitForSeconds(1);
		Shoot("proj/plasmaExplode",gadget.transform.position,Vector3.zero,gameScript.GetFinalStat(3));
		Destroy(gadget);
	}

	void Turret (int a) {
		StartCoroutine(Turreting(a));
	}
	IEnumerator Turreting (int a) {
		GameObject turret = (GameObject)Instantiate(Resources.Load("spec/turret"),t.position,Quaternion.identity);
		for (int i = 0; i < 10; i ++) {
			yield return new WaitForSeconds(1);
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/turretS"),Menuu.soundLevel/10f);
			Shoot("proj/turretShot",turret.transform.position,MouseDir(turret.transform.position),a);
		}
		Destroy(turret);
	}

	void Blaze () {
		Shoot("proj/blaze",shot.position,MouseDir(shot.position),gameScript.GetFinalStat(4));
	}

	void Shock () {
		Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Shoot("proj/shock",mPos,Vector3.zero,gameScript.GetFinalStat(4));
	}

	void Inferno () {
		StartCoroutine(Inferno2());
	}
	/// <summary>
	/// The fireball is turned towards the cursor five times a second, so it keeps overshooting
	/// and coming back for its 15 seconds.
	/// </summary>
	IEnumerator Inferno2 () {
		GameObject fire = Shoot("proj/inferno",shot.position,MouseDir(shot.position),gameScript.GetFinalStat(4));
		for (int i = 0; i < 75; i ++) {
			yield return new WaitForSeconds(0.2f);
			if (fire)
				fire.SendMessage("StaffTarget",Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
	}

	[RPC]
	void Ward (int fth) {
		StartCoroutine(Warding("spec/ward",1,fth*.2f));
	}
	[RPC]
	void Augur (int fth) {
		StartCoroutine(Warding("spec/augur",2,fth*.5f));
	}
	/// <summary>
	/// The ward stays where it was set for as long as GameScript's Warding/Auguring lock; its
	/// trigger is switched off and on every second so that whoever stands in it is healed again.
	/// </summary>
	IEnumerator Warding (string path, int heal, float w) {
		GameObject ward = (GameObject)Instantiate(Resources.Load(path),t.position,Quaternion.identity);
		ward.SendMessage("Set",heal);
		Collider c = ward.GetComponent<Collider>();
		for (float i = 1; i < w; i ++) {
			yield return new WaitForSeconds(1);
			c.enabled = false;
			yield return new WaitForFixedUpdate();
			c.enabled = true;
		}
		yield return new WaitForSeconds(1);
		Destroy(ward);
	}

	void Bubble () {
		StartCoroutine(Shield("spec/bubble"));
	}
	void Prism () {
		StartCoroutine(Shield("spec/prism"));
	}
	/// <summary>
	/// A short burst at the player that gives every player it touches the shield (HealObj sends
	/// Bubble2 or Prism2 with the caster's FTH).
	/// </summary>
	IEnumerator Shield (string path) {
		GameObject burst = (GameObject)Instantiate(Resources.Load(path),t.position,Quaternion.identity);
		burst.SendMessage("Set",gameScript.GetFinalStat(5));
		yield return new WaitForSeconds(0.5f);
		Destroy(burst);
	}

	[RPC]
	void Berserk () {
		StartCoroutine(Berserking());
	}
	IEnumerator Berserking () {
		bool mine = GetComponent<NetworkView>().isMine;
		berserk.SetActive(true);
		if (mine)
			berserkBool = true;
		yield return new WaitForSeconds(15);
		if (mine)
			berserkBool = false;
		berserk.SetActive(false);
	}

	[RPC]
	void Hyper () {
		StartCoroutine(Hyperbeam());
	}
	IEnumerator Hyperbeam () {
		if (!hyper) {
			hyper = true;
			if (GetComponent<NetworkView>().isMine)
				Shoot("proj/hyper",shot.position,MouseDir(shot.position),gameScript.GetFinalStat(2)*5);
			yield return new WaitForSeconds(0.5f);
			hyper = false;
		}
	}

	[RPC]
	void Trickster () {
		if (GameScript.equippedIDs[0] >= 400 && GameScript.equippedIDs[0] < 500)
			StartCoroutine(Tricking());
	}
	/// <summary>
	/// fspd is the bonus to dash speed.
	/// </summary>
	IEnumerator Tricking () {
		if (!trickstering) {
			trickstering = true;
			trickster.SetActive(true);
			spd += 15;
			fspd += 15;
			yield return new WaitForSeconds(20);
			spd -= 15;
			fspd -= 15;
			trickster.SetActive(false);
			trickstering = false;
		}
	}

	void Copter (int a) {
		StartCoroutine(Copter2(a));
	}
	IEnumerator Copter2 (int a) {
		GameObject copter = (GameObject)Instantiate(Resources.Load("spec/copter"),t.position+new Vector3(0,4,0),Quaternion.identity);
		for (int i = 0; i < 15; i ++) {
			yield return new WaitForSeconds(0.5f);
			copter.transform.position = t.position+new Vector3(0,4,0);
			Shoot("proj/turretShot",copter.transform.position,MouseDir(copter.transform.position),a);
		}
		Destroy(copter);
	}

	[RPC]
	void Mechanic () {
		StartCoroutine(Mechanicing());
	}
	IEnumerator Mechanicing () {
		if (!mechanicing) {
			mechanicing = true;
			mechanic.SetActive(true);
			for (int i = 0; i < 20; i ++) {
				if (GetComponent<NetworkView>().isMine)
					StartCoroutine(ThrowPlasma());
				yield return new WaitForSeconds(0.5f);
			}
			mechanic.SetActive(false);
			mechanicing = false;
		}
	}

	[RPC]
	void Enhanced () {
		StartCoroutine(Enhancing());
	}
	IEnumerator Enhancing () {
		if (!enhancing) {
			enhancing = true;
			enhance.SetActive(true);
			for (int i = 0; i < 35; i ++) {
				yield return new WaitForSeconds(1);
				if (GetComponent<NetworkView>().isMine)
					Camera.main.SendMessage("RecoverMana",2);
			}
			enhance.SetActive(false);
			enhancing = false;
		}
	}
}
