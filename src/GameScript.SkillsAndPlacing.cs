/*
 * Runs the local player's build-mode toggle, combat-chip skill casting, random prize rolls, and
 * the moves that put a held item into inventory, craft, mod, storage or chip slots. Items reach
 * the world by network-instantiating the "i" or "i2" prefab and sending either "Init" with an
 * eleven-int array (id, quantity, exp, tier, corrupted, three aspects, three aspect levels) or
 * "Chip" with a bare id. The whole-stack placing methods copy holdingItem into the target slot,
 * reset it to EmptyItem(), then refresh the slot view and the held-item view. Skill presses are
 * throttled by short coroutines that clear skillUsin and skilling flags after fractions of a
 * second.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Looks up a fixed 2D offset for ids 2000, 2001, 2002 and 2200; any other id falls through and
	/// gets (0,0), e.g. GetOffset(2002) gives (0.5, 0).
	/// </summary>
	public Vector2 GetOffset(int id)
	{
		Vector2 offset = new Vector2(0,0);
		switch (id) {
		case 2000:
			offset = new Vector2(0,0);
			break;
		case 2001:
			offset = new Vector2(.25f,.25f);
			break;
		case 2002:
			offset = new Vector2(.5f,0);
			break;
		case 2200:
			offset = new Vector2(.25f,0);
			break;
		}
		return offset;
	}
	/// <summary>
	/// Ignored in combat mode; only the server player standing in the ship can enter, everyone else
	/// gets Error(9).
	/// </summary>
	void EnterBuildMode()
	{
		if (combatMode)
			return;
		if (Network.isServer && inShip) {
			txtBuild.SetActive(false);
			// With the inventory open, every sub-menu is closed and anything in hand or in the
			// craft grid goes back into the world, so nothing stays held while building.
			if (inventoryMain.activeSelf) {
				menuStorage.SetActive(false);
				menuBook.SetActive(false);
				menuEmblemForge.SetActive(false);
				menuGather.SetActive(false);
				menuCraft.SetActive(false);
				menuTrasher.SetActive(false);
				menuStory.SetActive(false);
				menuPrism.SetActive(false);
				inventoryOpen = false;
				inventoryMain.SetActive (false);
				hoverItem.SetActive (false);
				emblemAgain = false;
				if (emblemForging)
					EmblemForging();
				// DropItem spawns whatever holdingItem contains, so it is only called when
				// something is actually held.
				if (holdingItem.id != 0)
					DropItem();
				DropCraftItems();
				crafting = false;
				canCraft = false;
			}
			StartCoroutine(CameraZoom2(1));
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/buildmode"),Menuu.soundLevel/10);
			buildMode = true;
			buildBar.SetActive(true);
			buildGrid.SetActive(true);
			hoverBuild.SetActive(true);
		} else {
			Error (9);
		}
	}
	/// <summary>
	/// Server-only mirror of EnterBuildMode; the build prompt comes back only if the player is
	/// still in the ship, and clients get no error here.
	/// </summary>
	public void ExitBuildMode()
	{
		if (Network.isServer) {
			if (inShip)
				txtBuild.SetActive(true);
			StartCoroutine(CameraZoom2(0));
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/buildMode2"),Menuu.soundLevel/10);
			buildMode = false;
			buildBar.SetActive(false);
			buildGrid.SetActive(false);
			hoverBuild.SetActive(false);
		}
	}
	/// <summary>
	/// Clears usingItem 0.2 seconds after it is started, so the flag stays set for that window.
	/// </summary>
	IEnumerator UsingItem()
	{
		yield return new WaitForSeconds(.2f);
		usingItem = false;
	}
	/// <summary>
	/// Rolls a in 0..99 (integer Random.Range excludes the top): 0 (1%) gives one of three fixed
	/// ids with a sound, 1..9 (9%) a chip, 10..24 (15%) a band item with quantity 5..10, 25..39
	/// (15%) id 51 or 52 with 2000..9998 or id 57 with 1000..4999, and 40..99 (60%) a band item
	/// with quantity 3..8.
	/// </summary>
	[RPC] 
	void EpicPrize(Vector3 pp)
	{
		int a = Random.Range (0, 100);
		int rId = 0;
		int q = 1;
		// Flattens z to 0 so the drop sits on the 2D play plane.
		pp = new Vector3 (pp.x, pp.y,0);
		if (a == 0) {
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter4"),Menuu.soundLevel/10);
			int b = Random.Range(0,3);
			if (b == 0)
				rId = 349;
			else if (b == 1)
				rId = 399;
			else if (b == 2)
				rId = 449;
		}
		else if (a < 10) {
			// Yields 1102..1107, which the branch below turns into chip ids 102..107.
			rId = Random.Range (1102, 1108);
		}
		else if (a < 25) {
			int b = Random.Range(0,4);
			if (b == 0)
				rId = Random.Range (101, 106);
			else if (b == 1)
				rId = Random.Range (111, 116);
			else if (b == 2)
				rId = Random.Range (121, 126);
			else if (b == 3)
				rId = Random.Range (131, 136);
			q = Random.Range (5, 11);
		}
		else if (a < 40) {
			int b = Random.Range(0,3);
			if (b == 0) {
				rId = 52;
				q = Random.Range (2000, 9999);
			}
			else if (b == 1) {
				rId = 51;
				q = Random.Range(2000,9999);
			}
			else if (b == 2) {
				rId = 57;
				q = Random.Range(1000,5000);
			}
		} else {
			int b = Random.Range(0,4);
			if (b == 0)
				rId = Random.Range (101, 106);
			else if (b == 1)
				rId = Random.Range (111, 116);
			else if (b == 2)
				rId = Random.Range (121, 126);
			else if (b == 3)
				rId = Random.Range (131, 136);
			q = Random.Range (3, 9);
		}
		int quality = 0;
		// Ids above 1000 are chips: 1000 is subtracted and the result is sent through "Chip", e.g.
		// 1104 becomes chip 104.
		if (rId > 1000) {
			rId -= 1000;
			GameObject newChip = (GameObject)Network.Instantiate (Resources.Load ("i"), pp, Quaternion.identity, 0);
			newChip.GetComponent<NetworkView> ().RPC ("Chip", RPCMode.AllBuffered, rId);
		} else {
			// The band ids top out at 135, so quality 3 lands only on the 1% results 349, 399 and
			// 449.
			if (rId > 300)
				quality = 3;
			// Same eleven-int layout as the other Init calls here: id, quantity, exp, tier,
			// quality, then three aspects and three aspect levels left at 0.
			int[] r = new int[]{rId,q,0,quality,0,0,0,0,0,0,0};
			GameObject newItem = (GameObject)Network.Instantiate (Resources.Load("i"), pp,Quaternion.identity,0);
			newItem.GetComponent<NetworkView> ().RPC ("Init", RPCMode.AllBuffered, r);
		}
	}
	/// <summary>
	/// Same roll table shape as EpicPrize with lower rewards: 1% gives 712, 713, 714 or 812, 9% a
	/// chip 1..17, 15% a higher band item with quantity 1, 15% id 52 with 50..700, and 60% a low
	/// band item with quantity 3..7.
	/// </summary>
	[RPC] 
	void MysteryBox(Vector3 pp)
	{
		int a = Random.Range (0, 100);
		int rId = 0;
		int q = 1;
		pp = new Vector3 (pp.x, pp.y,0);
		if (a == 0) {
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter4"),Menuu.soundLevel/10);
			int b = Random.Range(0,4);
			if (b == 0)
				rId = 712;
			else if (b == 1)
				rId = 713;
			else if (b == 2)
				rId = 714;
			else if (b == 3)
				rId = 812;
		}
		else if (a < 10) {
			rId = Random.Range (1001, 1018);
		}
		else if (a < 25) {
			int b = Random.Range(0,4);
			if (b == 0)
				rId = Random.Range (101, 106);
			else if (b == 1)
				rId = Random.Range (111, 116);
			else if (b == 2)
				rId = Random.Range (121, 126);
			else if (b == 3)
				rId = Random.Range (131, 136);
		}
		else if (a < 40) {
			rId = 52;
			q = Random.Range (50, 701);
		} else {
			int b = Random.Range(0,4);
			if (b == 0)
				rId = Random.Range (1, 6);
			else if (b == 1)
				rId = Random.Range (11, 16);
			else if (b == 2)
				rId = Random.Range (21, 26);
			else if (b == 3)
				rId = Random.Range (31, 36);
			q = Random.Range (3, 8);
		}
		int quality = 0;
		if (rId > 1000) {
			rId -= 1000;
			GameObject newChip = (GameObject)Network.Instantiate (Resources.Load ("i"), pp, Quaternion.identity, 0);
			newChip.GetComponent<NetworkView> ().RPC ("Chip", RPCMode.AllBuffered, rId);
		} else {
			// Only the 1% ids exceed 700, so they alone get quality 3.
			if (rId > 700)
				quality = 3;
			int[] r = new int[]{rId,q,0,quality,0,0,0,0,0,0,0};
			GameObject newItem = (GameObject)Network.Instantiate (Resources.Load("i"), pp,Quaternion.identity,0);
			newItem.GetComponent<NetworkView> ().RPC ("Init", RPCMode.AllBuffered, r);
		}
	}
	void GlobAether()
	{
		// Grants 0..49 experience.
		AddExp (Random.Range (0, 50));
	}
	/// <summary>
	/// The sound plays on every call, but droid a is activated only once, since activated[a] is
	/// never reset here.
	/// </summary>
	void ActivateDroid(int a)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/droid0"),Menuu.soundLevel/10);
		if (!activated [a]) {
						activated [a] = true;
						Vector3 lookAt;
						if (Menuu.usingController) {
							// The aim point is the controller cursor when a controller is in use,
							// otherwise the mouse in world space; only the target marker has its z
							// forced to 0.
							lookAt = new Vector3 (ControllerCursor.staticX, ControllerCursor.staticY, 0);
						} else {
							lookAt = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						}
						droid [a].SendMessage ("Activate", lookAt);
					Instantiate (Resources.Load ("target"), new Vector3 (lookAt.x, lookAt.y, 0), Quaternion.identity);
		}
	}
	IEnumerator SkillUsin(int slot)
	{
		yield return new WaitForSeconds(.2f);
		skillUsin[slot] = false;
	}
	/// <summary>
	/// Each slot is locked for 0.2 s by skillUsin/SkillUsin whether or not the cast succeeds, and
	/// nothing fires while skilling is set.
	/// </summary>
	void UseSkill(int slot)
	{
		int id = combatChips [slot];
		if (!skilling && !skillUsin[slot]) {
			skillUsin[slot] = true;
			StartCoroutine(SkillUsin(slot));
			if (id > 0) {
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/error"), Menuu.soundLevel / 10);
				int consume = GetChipCost (id);
				// Augment 18 halves the cost with integer division, e.g. 5 becomes 2; a cost that
				// ends up 0 means nothing activates.
				if (Menuu.curAugment == 18)
						consume = consume / 2;
				combatChipObj [slot].GetComponent<Animation> ().Play ();
				if (consume > 0) {
						if (mana >= consume) {
							// Ward (16) and augur (26) refuse to recast while already active,
							// returning before any mana is spent.
							if (id == 16 && warding)
								return;
							if (id == 16)
								warding = true;
							if (id == 26 && auguring)
								return;
							if (id == 26)
								auguring = true;
								// Mana is deducted only after the ward and augur checks have
								// passed.
								mana -= consume;
								GameObject skillLabel = (GameObject)Instantiate (Resources.Load ("txtSkill"), new Vector3 (0, 0, 0), Quaternion.identity);
								skillLabel.transform.parent = Camera.main.transform;
								skillLabel.transform.localPosition = new Vector3 (-14f, 7f, .35f);
								skillLabel.SendMessage ("InitSkill", GetChipName (id));
								BARMANA.GetComponent<Animation> ().Play ();
								UpdateMana ();
								ActivateCombatChip (id);
						// WaitChip clears skilling 0.1 s later.
						StartCoroutine(WaitChip());
						}
				}
			}
		}
	}
	/// <summary>
	/// Spawns the eye projectile at the mouse's world position, even in controller mode, and passes
	/// it final stat 2.
	/// </summary>
	void Atalanta()
	{
		GameObject proj = (GameObject)Network.Instantiate (Resources.Load ("proj/eye"), new Vector3 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x, Camera.main.ScreenToWorldPoint (Input.mousePosition).y, 0), Quaternion.identity, 0);
		proj.GetComponent<NetworkView> ().RPC ("Set", RPCMode.All, GetFinalStat(2));
	}
	IEnumerator WaitChip()
	{
		yield return new WaitForSeconds(.1f);
		skilling = false;
	}
	/// <summary>
	/// With item 471 in the first equipment slot, every cast also spawns a turret on top of the
	/// chip's own effect; ids with no case get only that turret.
	/// </summary>
	void ActivateCombatChip(int id)
	{
		if (equippedIDs[0] == 471) {
			MenuScript.player.SendMessage("Turret", GetFinalStat(3));
		}
		switch (id) {
		case 1:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Swiftness", RPCMode.All);
			break;
		case 8:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Photon", RPCMode.All);
			break;
		case 9:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/savage"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Savage", RPCMode.All);
			break;
		case 10:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("TripleS", RPCMode.All);
			break;
		case 11:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			Atalanta();
			break;
		case 12:
			MenuScript.player.SendMessage("Plasma");
			break;
		case 13:
			MenuScript.player.SendMessage("Turret", GetFinalStat(3));
			break;
		case 14:
			MenuScript.player.SendMessage("Blaze");
			break;
		case 15:
			MenuScript.player.SendMessage("Shock");
			break;
		case 16:
			// Ward length comes from stat 5 and Warding turns it into seconds at 0.2 s per point,
			// e.g. 10 gives 2 s.
			MenuScript.player.GetComponent<NetworkView> ().RPC("Ward", RPCMode.All, GetFinalStat(5));
			StartCoroutine(Warding(GetFinalStat(5)));
			break;
		case 17:
			MenuScript.player.SendMessage("Bubble");
			break;
		case 18:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Berserk", RPCMode.All);
			break;
		case 19:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Megaslash", RPCMode.All);
			break;
		case 20:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Hyper", RPCMode.All);
			break;
		case 21:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Trickster", RPCMode.All);
			break;
		case 22:
			// The copter gets three times final stat 3.
			MenuScript.player.SendMessage("Copter", GetFinalStat(3)*3);
			break;
		case 23:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Mechanic", RPCMode.All);
			break;
		case 24:
			MenuScript.player.SendMessage("Inferno");
			break;
		case 25:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("Enhanced", RPCMode.All);
			break;
		case 26:
			MenuScript.player.GetComponent<NetworkView> ().RPC("Augur", RPCMode.All, GetFinalStat(5));
			StartCoroutine(Auguring(GetFinalStat(5)));
			break;
		case 27:
			MenuScript.player.SendMessage("Prism");
			break;
		case 37:
			MenuScript.player.SendMessage("Bubble");
			break;
		case 38:
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/swiftness"),Menuu.soundLevel/10);
			MenuScript.player.GetComponent<NetworkView> ().RPC ("DarkFire", RPCMode.All);
			break;
		}
	}
	/// <summary>
	/// Sets warding itself as well, so the flag holds for a * 0.2 seconds no matter how it was
	/// started.
	/// </summary>
	IEnumerator Warding(int a)
	{
		warding = true;
		yield return new WaitForSeconds(a * .2f);
		warding = false;
	}
	/// <summary>
	/// Holds auguring for a * 0.5 seconds, e.g. a = 10 keeps it for 5 s.
	/// </summary>
	IEnumerator Auguring(int a)
	{
		auguring = true;
		yield return new WaitForSeconds(a * .5f);
		auguring = false;
	}
	void SavageDash()
	{

	}
	int[] GetDroidStats(int id)
	{
		int[] r = new int[5];
		switch (id) {
		case 1000:
			r = new int[]{1,1,1,1,1};
			break;
		default:
			r = new int[]{1,1,1,1,1};
			break;
		}
		return r;
	}
	/// <summary>
	/// Checks only mod slot 0; the item is packed into the Init array before the slot is cleared,
	/// so its data survives the reset, and it spawns at the player.
	/// </summary>
	void DropModItems()
	{
		if (modSlot [0].id > 0) {
			int[] r = new int[]{modSlot[0].id,modSlot[0].q,modSlot[0].exp,modSlot[0].tier,modSlot[0].corrupted,modSlot[0].aspect[0],
				modSlot[0].aspect[1],modSlot[0].aspect[2],modSlot[0].aspectLvl[0],
				modSlot[0].aspectLvl[1],modSlot[0].aspectLvl[2]};
			modSlot[0] = EmptyItem();
			GameObject newItem = (GameObject)Network.Instantiate (Resources.Load ("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
			newItem.GetComponent<NetworkView> ().RPC ("Init", RPCMode.AllBuffered, r);
			RefreshSlotMod(0);
		}
	}
	/// <summary>
	/// Returns each of the four craft slots that holds an item to the world at the player's
	/// position.
	/// </summary>
	void DropCraftItems()
	{
		for (int i = 0; i < 4; i++) {
			if (craft [i].id > 0) {
				int[] r = new int[]{craft[i].id,craft[i].q,craft[i].exp,craft[i].tier,craft[i].corrupted,craft[i].aspect[0],
					craft[i].aspect[1],craft[i].aspect[2],craft[i].aspectLvl[0],
					craft[i].aspectLvl[1],craft[i].aspectLvl[2]};
				craft[i] = EmptyItem();
				GameObject newItem = (GameObject)Network.Instantiate (Resources.Load ("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
				newItem.GetComponent<NetworkView> ().RPC ("Init", RPCMode.AllBuffered, r);
				RefreshSlotCraft(i);
			}
		}
	}
	/// <summary>
	/// Clears holdingItem first and works from the saved iToDrop. Chips go out through "Chip" with
	/// only their id, everything else through "Init" with the full eleven fields, both at the mouse
	/// position on the "i2" prefab.
	/// </summary>
	void DropItem()
	{
		Item iToDrop = holdingItem;
		holdingItem = EmptyItem();
		if (holdingCombatChip) {
			Vector3 mPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y,0);
			GameObject newChipItem = (GameObject)Network.Instantiate (Resources.Load ("i2"), mPos, Quaternion.identity, 0);
			newChipItem.GetComponent<NetworkView> ().RPC ("Chip", RPCMode.AllBuffered,iToDrop.id);
			droppingItem = false;
			holdingCombatChip = false;
		} else {
			int[] r = new int[]{iToDrop.id,iToDrop.q,iToDrop.exp,iToDrop.tier,iToDrop.corrupted,iToDrop.aspect[0],
				iToDrop.aspect[1],iToDrop.aspect[2],iToDrop.aspectLvl[0],
				iToDrop.aspectLvl[1],iToDrop.aspectLvl[2]};

			Vector3 mPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y,0);
			GameObject newItem = (GameObject)Network.Instantiate (Resources.Load("i2"),mPos,Quaternion.identity,0);
			newItem.GetComponent<NetworkView> ().RPC ("Init", RPCMode.AllBuffered, r);
			droppingItem = false;
		}
		RefreshHoldingSlot();
	}
	/// <summary>
	/// Overwrites the craft slot with the whole held stack, then calls CraftCheck so the craft
	/// state follows the new contents.
	/// </summary>
	void PlaceItemCraft(int slot)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"),Menuu.soundLevel/10);
		craft[slot] = holdingItem;
		holdingItem = EmptyItem ();
		RefreshSlotCraft(slot);
		RefreshHoldingSlot ();
		CraftCheck ();
	}
	/// <summary>
	/// Stores only the held item's id in the chip slot, then refreshes the chip menu and the HP and
	/// mana displays.
	/// </summary>
	void PlaceCombatChip(int slot)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"),Menuu.soundLevel/10);
		combatChips[slot] = holdingItem.id;
		holdingItem = EmptyItem ();
		RefreshCombatChipMenu ();
		holdingCombatChip = false;
		RefreshHoldingSlot ();
		UpdateHP ();
		UpdateMana ();
	}
	/// <summary>
	/// RefreshGearMods runs before the slot view is refreshed.
	/// </summary>
	void PlaceItemMod(int slot)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"),Menuu.soundLevel/10);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/mod2"),Menuu.soundLevel/10);
		modSlot[slot] = holdingItem;
		holdingItem = EmptyItem ();
		RefreshGearMods ();
		modWires.gameObject.SendMessage("Animd");
		RefreshSlotMod(slot);
		RefreshHoldingSlot ();
	}
	void PlaceItemStorage(int slot)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"),Menuu.soundLevel/10);
		// Storage is paged 30 slots at a time, e.g. slot 4 on page 2 maps to index 64.
		int pSlot = slot + (curStoragePage * 30);
		storage[pSlot] = holdingItem;
		holdingItem = EmptyItem ();
		RefreshSlotStorage(slot);
		RefreshHoldingSlot ();
	}
	void PlaceItem (int slot)
	{
		print ("asdfasdf " + MODS[24]);
		// Slot rules: 36 takes ids 300–599, 37 600–699, 38 700–799, 39 800–899, 40–41 900–999,
		// 42–44 1000–1999, and slots 0–5 refuse 1000–1999 once droidCount reaches 3. Any violation
		// gives Error(2) and nothing moves.
		if ((slot == 36 && (holdingItem.id < 300 || holdingItem.id > 599))
			|| (slot == 37 && (holdingItem.id < 600 || holdingItem.id > 699))
			|| (slot == 38 && (holdingItem.id < 700 || holdingItem.id > 799))
			|| (slot == 39 && (holdingItem.id < 800 || holdingItem.id > 899))
			|| (slot >= 42 && slot <=44 && (holdingItem.id < 1000 ||
				holdingItem.id > 1999))
			|| ((slot == 40 || slot == 41) && (holdingItem.id < 900 || holdingItem.id > 999))
			|| (slot < 6 && holdingItem.id >= 1000 && holdingItem.id < 2000  && droidCount >= 3)) {
			Error(2);
		} else {
				if (emblemAgain)
						EmblemForging ();
					inventory [slot] = holdingItem;
					holdingItem = EmptyItem ();
					RefreshSlot (slot);
					RefreshHoldingSlot ();
					// Putting a 1000–1999 id into slots 42–44 counts a droid, rebroadcasts the
					// droid set and hands the id to droid slot − 42.
					if (inventory [slot].id >= 1000 && slot > 41 && slot < 45 && inventory [slot].id < 2000) {
							droidCount++;
							UpdateDroids ();
							droid [slot - 42].SendMessage ("SetStats", inventory [slot].id);
					}
					// Slots above 35 are equipment slots and get their own sound, a click burst
					// and stat recalculation; only 36–39 update equippedIDs.
					if (slot > 35) {
						if (slot > 41)
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/placeD"), Menuu.soundLevel / 10);
						else
							GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/bling"), Menuu.soundLevel / 10);
						Instantiate (Resources.Load ("clickBurst"), new Vector3 (invIcon [slot].transform.position.x, invIcon [slot].transform.position.y, 0), Quaternion.identity);
						if (slot == 36)
							equippedIDs [0] = inventory [slot].id;
						else if (slot == 37)
							equippedIDs [1] = inventory [slot].id;
						else if (slot == 38)
							equippedIDs [2] = inventory [slot].id;
						else if (slot == 39)
							equippedIDs [3] = inventory [slot].id;
						// For each of six stats with a positive base, adds tier*3 + base*level,
						// e.g. tier 2, base 4, level 3 adds 6 + 12 = 18.
						int[] gearStats = GetGearBaseStats (inventory [slot].id);
						int level = GetItemLevel (inventory [slot].exp);
						for (int i = 0; i < 6; i++) {
								if (gearStats [i] > 0) {
										GEARSTAT [i] += ((inventory [slot].tier * 3) + (gearStats [i] * level));
										txtPlayerStat [i].GetComponent<Animation> ().Play ();
								}
								for (int n = 0; n < 3; n++) {
									// An aspect value of 201..206 points at stat index 0..5 and
									// adds that aspect's level to it.
									if (inventory [slot].aspect [n] - 200 == i + 1) {
										GEARSTAT [i] += inventory [slot].aspectLvl [n];
										txtPlayerStat [i].GetComponent<Animation> ().Play ();
									}
								}
						}
						RefreshStats ();
						// Earlier buffered appearance RPCs are removed first so peers joining
						// later receive only the newest "UA".
						Network.RemoveRPCs (MenuScript.playerAppearance.GetComponent<NetworkView> ().viewID);
						MenuScript.playerAppearance.GetComponent<NetworkView> ().RPC ("UA", RPCMode.AllBuffered, equippedIDs,0,dead);
						RefreshMODS ();
						UpdateHP ();
						UpdateEnergy ();
						UpdateMana ();
					} else {
						GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/CLICK1"), Menuu.soundLevel / 10);
				}
		}
	}
	void RefreshGearStats(int slot)
	{

	}
	/// <summary>
	/// Clears the droid manager's buffered RPCs, then sends the ids in slots 42–44 as one buffered
	/// "UA" call.
	/// </summary>
	void UpdateDroids()
	{
		Network.RemoveRPCs (droidManager.GetComponent<NetworkView> ().viewID);
		int[] droidId = new int[3];
		for (int i = 0; i < 3; i++) {
			droidId [i] = inventory [i + 42].id;
		}
		droidManager.GetComponent<NetworkView> ().RPC ("UA", RPCMode.AllBuffered, droidId);
	}
	/// <summary>
	/// Moves one unit: a matching id adds 1 to the slot, otherwise the slot becomes a one-item copy
	/// of the held item. Either way the held quantity drops by 1.
	/// </summary>
	void PlaceOneItemCraft(int slot)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"),Menuu.soundLevel/10);
		if (craft[slot].id == holdingItem.id)
			craft[slot].q++;
		else {
			craft[slot] = new Item(holdingItem.id, 1,holdingItem.exp,holdingItem.tier,holdingItem.corrupted,holdingItem.aspect,holdingItem.aspectLvl);
		}
		holdingItem.q--;
		RefreshSlotCraft(slot);
		RefreshHoldingSlot ();
		CraftCheck ();
	}
	/// <summary>
	/// One-unit version of PlaceItemStorage, using the same 30-slot page index.
	/// </summary>
	void PlaceOneItemStorage(int slot)
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"),Menuu.soundLevel/10);
		int pSlot = slot + (30 * curStoragePage);
		if (storage[pSlot].id == holdingItem.id)
			storage[pSlot].q++;
		else {
			storage[pSlot] = new Item(holdingItem.id, 1,holdingItem.exp,holdingItem.tier,holdingItem.corrupted,holdingItem.aspect,holdingItem.aspectLvl);
		}
		holdingItem.q--;
		RefreshSlotStorage(slot);
		RefreshHoldingSlot ();
	}
}
