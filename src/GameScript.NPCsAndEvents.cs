/*
 * Handles inventory, crafting, mod, storage and combat-chip slot swaps, and works out the stat
 * totals they feed. It also holds the NPC dialogue entry points, networked sound effects, the
 * random world events (meteors, pirates, glitter bug) and the end-of-allegiance story choice menu.
 * The swap methods all trade `holdingItem` (the item in the player's hand) with a slot, then
 * refresh the affected UI. Equipping changes `GEARSTAT` step by step: it adds the placed item's
 * share and subtracts the share of the item returned to the hand. `GetFinalStat` rebuilds
 * `CHIPSTAT` from `combatChips` on every call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Rebuilds CHIPSTAT from scratch from the six chip slots. Ids 2–7 add 3 to stat index id-2,
	/// ids 52–57 add 7 to index id-52, and ids 102–107 add 15 to index id-102. For example, chips
	/// {2, 52, 0, 0, 0, 0} give CHIPSTAT[0] = 10. Any other id adds nothing.
	/// </summary>
	void RefreshChipStats() {
		// Zeroing first keeps repeated calls from stacking bonuses.
		for (int i = 0; i < 6; i++) {
			CHIPSTAT[i] = 0;
		}
		for (int i = 0; i < 6; i++) {
			switch (combatChips[i]) {
			case 2:
				CHIPSTAT[0] += 3;
				break;
			case 52:
				CHIPSTAT[0] += 7;
				break;
			case 102:
				CHIPSTAT[0] += 15;
				break;
			case 3:
				CHIPSTAT[1] += 3;
				break;
			case 53:
				CHIPSTAT[1] += 7;
				break;
			case 103:
				CHIPSTAT[1] += 15;
				break;
			case 4:
				CHIPSTAT[2] += 3;
				break;
			case 54:
				CHIPSTAT[2] += 7;
				break;
			case 104:
				CHIPSTAT[2] += 15;
				break;
			case 5:
				CHIPSTAT[3] += 3;
				break;
			case 55:
				CHIPSTAT[3] += 7;
				break;
			case 105:
				CHIPSTAT[3] += 15;
				break;
			case 6:
				CHIPSTAT[4] += 3;
				break;
			case 56:
				CHIPSTAT[4] += 7;
				break;
			case 106:
				CHIPSTAT[4] += 15;
				break;
			case 7:
				CHIPSTAT[5] += 3;
				break;
			case 57:
				CHIPSTAT[5] += 7;
				break;
			case 107:
				CHIPSTAT[5] += 15;
				break;
			}
		}

	}

	public int GetFinalStat(int a) {
		// Chips are recounted here so the total matches the current chip slots even if they
		// changed since the last call.
		RefreshChipStats();
		int gear = GEARSTAT[a];
		// Only stat index 0 takes half the gear bonus, using integer division, so a gear value of
		// 7 contributes 3.
		if (a == 0) {
			gear /=2;
		}
		int final = playerBaseStat[a] + gear + Menuu.raceStat[a] + CHIPSTAT[a];

		return final;
	}
	void CombineItem(int slot) {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
		// The whole held stack merges into the slot first, and any overflow past 9999 goes back to
		// the hand. For example, 9990 plus 25 leaves 9999 in the slot and 16 in the hand.
		inventory[slot].q += holdingItem.q;
		// EmblemForging runs after the slot is increased but before the held quantity is cleared,
		// so it still sees both values.
		if (emblemAgain) {
			EmblemForging();
		}
		holdingItem.q = 0;
		if (inventory[slot].q > 9999) {
			int leftOver = inventory[slot].q - 9999;
			inventory[slot].q = 9999;
			holdingItem.q = leftOver;
		}
		RefreshSlot(slot);
		RefreshHoldingSlot();
	}
	void SwapItemCraft(int slot) {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
		//SWAP
		Item swap = holdingItem;
		holdingItem = craft[slot];
		craft[slot] = swap;
		//end SWAP
		RefreshSlotCraft(slot);
		RefreshHoldingSlot();
		CraftCheck();
	}
	void SwapCombatChip(int slot) {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);

		//SWAP
		int swap = holdingItem.id;
		holdingItem.id = combatChips[slot];
		combatChips[slot] = swap;
		//end SWAP
		RefreshCombatChipMenu();
		RefreshHoldingSlot();
		// Chip changes can alter stats, so HP and mana are recomputed after the swap.
		UpdateHP();
		UpdateMana();
	}
	void SwapItemMod(int slot) {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);

		//SWAP
		Item swap = holdingItem;
		holdingItem = modSlot[slot];
		modSlot[slot] = swap;
		//end SWAP
		RefreshGearMods();
		RefreshSlotMod(slot);
		RefreshHoldingSlot();
	}
	void SwapItemStorage(int slot) {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);

		// Storage is paged at 30 slots per page. For example, page 2, slot 5 maps to storage index
		// 65.
		int slotFinal = slot + curStoragePage * 30;

		//SWAP
		Item swap = holdingItem;
		holdingItem = storage[slotFinal];
		storage[slotFinal] = swap;
		//end SWAP
		RefreshSlotStorage(slot);
		RefreshHoldingSlot();
	}
	void SwapItem(int slot) {

		// Rejects the held item if its id doesn't fit the slot's range: slot 36 takes 300–599, 37
		// takes 600–699, 38 takes 700–799, 39 takes 800–899, 40–41 take 900–999, and slots above
		// 41 take 1000–1999. Slots 0–5 also refuse ids 1000–1999 once droidCount reaches 3. A
		// rejected swap changes nothing.
		if (slot == 36 && (holdingItem.id < 300 || holdingItem.id > 599) || (slot == 37 && (holdingItem.id < 600 || holdingItem.id > 699) || (slot == 38 && (holdingItem.id < 700 || holdingItem.id > 799) || (slot == 39 && (holdingItem.id < 800 || holdingItem.id > 899) || (slot > 41 && (holdingItem.id < 1000 || holdingItem.id >= 2000) || ((slot == 40 || slot == 41) && (holdingItem.id < 900 || holdingItem.id > 999) || (slot < 6  && (holdingItem.id >= 1000) && droidCount >= 3 && holdingItem.id < 2000))))))) {
			Error (2);
		} else {
		//SWAP
		Item swap = holdingItem;
		holdingItem = inventory[slot];
		inventory[slot] = swap;
		//end SWAP

		RefreshSlot(slot);
		RefreshHoldingSlot();

		// Slots 42–44 drive droid[0..2] through slot-42. If a droid replaces a droid, the count
		// stays the same. If a droid goes into a slot whose previous item wasn't one, the count
		// goes up by one.
		if (slot > 41 && slot < 45 && inventory[slot].id >= 1000 && inventory[slot].id < 2000) {
			if (holdingItem.id >= 1000 && holdingItem.id < 2000) {
				print ("swapped droids");
				UpdateDroids ();
				droid[slot - 42].SendMessage("SetStats", inventory[slot].id);
			} else {
				droidCount++;
				UpdateDroids();
				droid[slot - 42].SendMessage("SetStats", inventory[slot].id);
			}
		}

		// Slots above 35 are equipment and droid slots, which play a different sound, spawn a
		// burst effect and recompute stats. Ordinary slots just click.
		if (slot > 35) {
			if (slot > 41) {
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/placeD"), Menuu.soundLevel / 10f);
			} else {
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bling"), Menuu.soundLevel / 10f);
			}
			Instantiate(Resources.Load("clickBurst"), new Vector3(invIcon[slot].transform.position.x, invIcon[slot].transform.position.y, 0), Quaternion.identity);
			// Only slots 36–39 are written into equippedIDs, which is the array broadcast for the
			// player's appearance.
			if (slot == 36) { //equip(weapon)
				equippedIDs[0] = inventory[slot].id;
			} else if (slot == 37) { //equip (face)
				equippedIDs[1] = inventory[slot].id;
			} else if (slot == 38) {//equip(body)
				equippedIDs[2] = inventory[slot].id;
			} else if (slot == 39) {//equip(legs)
				equippedIDs[3] = inventory[slot].id;
			}

			int[] newBaseStats = GetGearBaseStats(inventory[slot].id); //get stats of the new item
			int[] oldBaseStats = GetGearBaseStats(holdingItem.id); //get stats of the held item

			int newLevel = GetItemLevel(inventory[slot].exp); //get level of the new item
			int oldLevel = GetItemLevel(holdingItem.exp); //get level of the held item
			// For each of the six stats, the placed item adds tier*3 + base*level and the removed
			// item (now in the hand) subtracts the same formula. For example, tier 2, base 4 and
			// level 5 give 6 + 20 = 26. A base stat of 0 skips that stat.
			for (int i = 0; i < 6; i++) {//Add gear stats together

				if (newBaseStats[i] > 0) { //if the item has a base stat for index i
					GEARSTAT[i] += inventory[slot].tier*3 + ((newBaseStats[i]*newLevel)); //add to gear bonus
					txtPlayerStat[i].GetComponent<Animation>().Play();
				}
				if (oldBaseStats[i] > 0) { //if the item has a base stat for index i
					GEARSTAT[i] -= holdingItem.tier*3 + ((oldBaseStats[i]*oldLevel)); //subtract from gear bonus
					txtPlayerStat[i].GetComponent<Animation>().Play();
				}
				for (int j = 0; j < 3; j++) {
					// An aspect value of 200+(i+1) targets stat i, so aspect 203 adds its level to
					// GEARSTAT[2].
					if (inventory[slot].aspect[j]-200 == (i+1)) {
						GEARSTAT[i] += inventory[slot].aspectLvl[j];
					}
					if (holdingItem.aspect[j]-200 == (i+1)) {
						GEARSTAT[i] -= holdingItem.aspectLvl[j];
					}
				}
			}
			RefreshStats();
			RefreshMODS ();

			UpdateHP();
			UpdateEnergy();
			UpdateMana();

			// Earlier buffered RPCs for this view are removed before the new buffered UA call, so
			// players who join later receive only the latest appearance.
			Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
			MenuScript.playerAppearance.GetComponent<NetworkView>().RPC ("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
		} else {
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
		}
		}
	}
	/// <summary>
	/// Eases the orthographic size between 15 (a == 0) and 17 in steps of 0.5. It then snaps to the
	/// exact target, because a start value off the 0.5 grid would overshoot. For example, starting
	/// at 16.2 and zooming in gives 15.7, 15.2, 14.7, then 15.
	/// </summary>
	IEnumerator CameraZoom2(int a) {
		if (a == 0) {
			while (Camera.main.orthographicSize > 15) {
				Camera.main.orthographicSize -= 0.5f;
				// WaitForSeconds cannot resume sooner than the next frame, so the speed really
				// depends on frame rate.
				yield return new WaitForSeconds(0.005f);
			}
			Camera.main.orthographicSize = 15;
		} else {
			while (Camera.main.orthographicSize < 17) {
				Camera.main.orthographicSize += 0.5f;
				yield return new WaitForSeconds(0.005f);
			}
			Camera.main.orthographicSize = 17;
		}
	}

	/// <summary>
	/// Same easing as CameraZoom2, but between 13 and 15.
	/// </summary>
	IEnumerator CameraZoom(int a) {
		if (a == 0) {
			while (Camera.main.orthographicSize > 13) {
				Camera.main.orthographicSize -= 0.5f;
				yield return new WaitForSeconds(0.005f);
			}
			Camera.main.orthographicSize = 13;
		} else {
			while (Camera.main.orthographicSize < 15) {
				Camera.main.orthographicSize += 0.5f;
				yield return new WaitForSeconds(0.005f);
			}
			Camera.main.orthographicSize = 15;
		}
	}
	#region Dialogue
	/// <summary>
	/// Each NPC handler starts the EnterTalking coroutine and then calls Talk with that NPC's
	/// dialogue index. Some handlers pass allegianceQuest as the second argument so the line can
	/// depend on quest progress.
	/// </summary>
	public void NPCAtlasDead() {
		StartCoroutine(EnterTalking());
		Talk(17,0,0);
	}
	public void NPCAtlas() {
		StartCoroutine(EnterTalking());
		Talk(1,allegianceQuest,0);
	}
	public void NPCHelpBot() {
		StartCoroutine(EnterTalking());
		Talk(0,0,0);
	}
	public void NPCHelpBot2() {
		StartCoroutine(EnterTalking());
		Talk(2,0,0);
	}
	public void NPCGafgard() {
		StartCoroutine(EnterTalking());
		Talk(3,0,0);
	}
	public void NPCFlora() {
		StartCoroutine(EnterTalking());
		Talk(4,0,0);
	}
	public void NPCHedwig() {
		StartCoroutine(EnterTalking());
		Talk(5,allegianceQuest,0);
	}
	public void NPCKylocke() {
		StartCoroutine(EnterTalking());
		Talk(6,0,0);
	}
	public void NPCCard() {
		StartCoroutine(EnterTalking());
		Talk(7,0,0);
	}
	public void NPCLenny() {
		StartCoroutine(EnterTalking());
		Talk(8,0,0);
	}
	public void NPCPeon() {
		StartCoroutine(EnterTalking());
		Talk(16,0,0);
	}
	public void NPCBolgon() {
		StartCoroutine(EnterTalking());
		Talk(15,0,0);
	}
	public void NPCSeizer() {
		StartCoroutine(EnterTalking());
		Talk(14,0,0);
	}
	public void NPCWinston() {
		StartCoroutine(EnterTalking());
		Talk(13,0,0);
	}
	public void NPCWallace() {
		StartCoroutine(EnterTalking());
		Talk(9,0,0);
	}
	public void NPCGromwell() {
		StartCoroutine(EnterTalking());
		Talk(10,0,0);
	}
	public void NPCPerceval() {
		StartCoroutine(EnterTalking());
		Talk(11,0,0);
	}
	public void NPCRingabolt() {
		StartCoroutine(EnterTalking());
		Talk(12,0,0);
	}
	public void NPCRoland() {
		StartCoroutine(EnterTalking());
		Talk(18,allegianceQuest,0);
	}
	public void NPCEffie() {
		StartCoroutine(EnterTalking());
		Talk(19,allegianceQuest,0);
	}
	public void NPCRingabolt2() {
		StartCoroutine(EnterTalking());
		Talk(20,0,0);
	}
	public void NPCFaust() {
		StartCoroutine(EnterTalking());
		Talk(21,allegianceQuest,0);
	}
	public void NPCZeig() {
		StartCoroutine(EnterTalking());
		Talk(22,allegianceQuest,0);
	}
	#endregion
	#region NPC Awesomeness
	void Glitter() {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
	}
	/// <summary>
	/// AUDSPEC through AUDSPEC3 send an RPC to every peer so all players hear the sound. AUDSPEC4
	/// plays only on this machine.
	/// </summary>
	void AUDSPEC() {
		GetComponent<NetworkView>().RPC("AS", RPCMode.All);
	}
	void AUDSPEC2() {
		GetComponent<NetworkView>().RPC("AS2", RPCMode.All);
	}
	void AUDSPEC3() {
		GetComponent<NetworkView>().RPC("AS3", RPCMode.All);
	}
	void AUDSPEC4() {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/AS4"), Menuu.soundLevel / 10f);
	}
	[RPC]
	void AS() {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
	}
	[RPC]
	void AS2() {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter3"), Menuu.soundLevel / 10f);
	}
	[RPC]
	void AS3() {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter4"), Menuu.soundLevel / 10f);
	}
	#endregion
	#region Bosses/Events
	void RandomEvent() {
		//10% chance to happen
		int i = UnityEngine.Random.Range(0,10);
		if (i == 0) {
			i = UnityEngine.Random.Range(0,3);
			if (i == 0) {
				StartCoroutine(SpacePirates());
			} else if (i == 1) {
				StartCoroutine(GlitterBug());
			} else if (i == 2) {
				StartCoroutine(Meteors());
			}
		}
	}
	IEnumerator Meteors() {
		// Waits 5–9 whole seconds. Biomes 8 and 9 skip the event entirely.
		yield return new WaitForSeconds(UnityEngine.Random.Range(5,10));
		if (SpawnerScript.curBiome != 8 && SpawnerScript.curBiome != 9) {
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 10);
			} else {
				// Yielding null only waits one frame, so execution still continues to the later
				// wait and the checks that follow it.
				yield return null;
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(10,20));
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 13);
				if (Network.isServer && MenuScript.player != null) {
					// Only the server spawns, at most 50 meteors, one per second. Each spawns 40
					// units above the player at an x offset of -20 to 69 and aims at a random x at
					// the player's height. The loop ends early once the player is no longer in a
					// non-town instance.
					for (int i = 0; i < 50; i++) {
						if (!isTown && inInstance) {
							
							
							Vector3 spawnPos = new Vector3(MenuScript.player.transform.position.x + UnityEngine.Random.Range(-20,70), MenuScript.player.transform.position.y + 40, 0);
							
							GameObject go;
							// One roll in three uses the first meteor prefab, and the rest use the
							// second.
							if (UnityEngine.Random.Range(0,3) == 0) {
								go = (GameObject)Network.Instantiate(meteor, spawnPos, Quaternion.identity, 0);
							} else {
								go = (GameObject)Network.Instantiate(meteor2, spawnPos, Quaternion.identity, 0);
							}
							
							Vector3 target = new Vector3(MenuScript.player.transform.position.x + UnityEngine.Random.Range(-20,70), MenuScript.player.transform.position.y, 0);
							go.SendMessage("EnemySet", target, SendMessageOptions.DontRequireReceiver);
							
							yield return new WaitForSeconds(1);
						} else {
							break;
						}
					}
				}
			} else {
				yield return null;
			}
		}
	}
	/// <summary>
	/// Follows the same steps and timings as Meteors.
	/// </summary>
	IEnumerator Meteors2() {
		yield return new WaitForSeconds(UnityEngine.Random.Range(5,10));
		if (SpawnerScript.curBiome != 8 && SpawnerScript.curBiome != 9) {
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 10);
			} else {
				yield return null;
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(10,20));
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 13);
				if (Network.isServer && MenuScript.player != null) {
					for (int i = 0; i < 50; i++) {
						if (!isTown && inInstance) {


							Vector3 spawnPos = new Vector3(MenuScript.player.transform.position.x + UnityEngine.Random.Range(-20,70), MenuScript.player.transform.position.y + 40, 0);

							GameObject go;
							if (UnityEngine.Random.Range(0,3) == 0) {
								go = (GameObject)Network.Instantiate(meteor, spawnPos, Quaternion.identity, 0);
							} else {
								go = (GameObject)Network.Instantiate(meteor2, spawnPos, Quaternion.identity, 0);
							}

							Vector3 target = new Vector3(MenuScript.player.transform.position.x + UnityEngine.Random.Range(-20,70), MenuScript.player.transform.position.y, 0);
							go.SendMessage("EnemySet", target, SendMessageOptions.DontRequireReceiver);

							yield return new WaitForSeconds(1);
						} else {
							break;
						}
					}
				}
			} else {
				yield return null;
			}
		}
	}
	IEnumerator GlitterBug() {
		// Announces with text 12 after 2–4 seconds. The server then spawns one glitter bug 40
		// units to the player's right, at a y offset of -10 to 10.
		yield return new WaitForSeconds(UnityEngine.Random.Range(2,5));
		if (SpawnerScript.curBiome != 8 && SpawnerScript.curBiome != 9) {
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 12);
			} else {
				yield return null;
			}
			if (inInstance && !isTown) {
				if (Network.isServer && MenuScript.player != null) {
					Network.Instantiate(Resources.Load("e/glitterbug"), new Vector3(MenuScript.player.transform.position.x + 40, MenuScript.player.transform.position.y + UnityEngine.Random.Range(-10,11), 0), Quaternion.identity, 0);
				}
			} else {
				yield return null;
			}
		}
	}

	/// <summary>
	/// Starts the pirate wave and tells all peers, through the BOSS RPC, to run boss 21.
	/// </summary>
	void TreatyP() {
		print ("adsfasdf");
		StartCoroutine(TreatyP2());
		GetComponent<NetworkView>().RPC("BOSS", RPCMode.All, 21);
	}

	[RPC]
	void BossMusic() {
		musicbox.SendMessage("Final");
	}

	IEnumerator TreatyP2() {
		// Spawns ten pirates 0.7 s apart, 35 units above the player at an x offset of -10 to 69.
		// The player's position is read again at each spawn.
		for (int i = 0; i < 10; i++) {
			Network.Instantiate(Resources.Load("e/pirate"), new Vector3(MenuScript.player.transform.position.x + UnityEngine.Random.Range(-10,70), MenuScript.player.transform.position.y + 35, 0), Quaternion.identity, 0);
			yield return new WaitForSeconds(0.7f);
		}
	}
	IEnumerator SpacePirates() {
		yield return new WaitForSeconds(UnityEngine.Random.Range(5,10));
		if (SpawnerScript.curBiome != 8 && SpawnerScript.curBiome != 9) {
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 10);
			} else {
				yield return null;
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(10,20));
			// The server drops three pirates straight above the player, 3 s apart. isTown is
			// rechecked before each drop so none spawn after entering a town.
			if (inInstance && !isTown) {
				GetComponent<NetworkView>().RPC("EPICTEXT", RPCMode.All, 11);
				if (Network.isServer && MenuScript.player != null) {
					if (!isTown) {
						Network.Instantiate(Resources.Load("e/pirate"), new Vector3(MenuScript.player.transform.position.x, MenuScript.player.transform.position.y + 35, 0), Quaternion.identity, 0);
					}
					yield return new WaitForSeconds(3);
					if (!isTown) {
						Network.Instantiate(Resources.Load("e/pirate"), new Vector3(MenuScript.player.transform.position.x, MenuScript.player.transform.position.y + 35, 0), Quaternion.identity, 0);
					}
					yield return new WaitForSeconds(3);
					if (!isTown) {
						Network.Instantiate(Resources.Load("e/pirate"), new Vector3(MenuScript.player.transform.position.x, MenuScript.player.transform.position.y + 35, 0), Quaternion.identity, 0);
					}
				}
			} else {
				yield return null;
			}
		}
	}
	#endregion
	void SelectChoice(int a) {
		// The choice is stored as 1–3 under a key prefixed with the current character.
		// allegianceQuest is set to 9 before LevelUpAllegiance and before Talk reads it.
		choice = a+1;
		PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "choice", choice);
		allegianceQuest = 9;
		LevelUpAllegiance();
		// Only allegiance 0 has extra handling. For any other allegiance, the choice is saved and
		// the menu closes.
		if (Menuu.curAllegiance == 0) {
			if (a == 0) {
				//MEGA WEAPON
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				// The item's fields are packed into an 11-int array in a fixed order (id, q, exp,
				// tier, corrupted, three aspects, three aspect levels), which the receiving side
				// expects.
				Item wep = new Item(496, 1, 99999999, 3, 0, new int[3], new int[3]);
				int[] itemIn = {wep.id, wep.q, wep.exp, wep.tier, wep.corrupted, wep.aspect[0], wep.aspect[1], wep.aspect[2], wep.aspectLvl[0], wep.aspectLvl[1], wep.aspectLvl[2]}; //send item to server to be initialized on the server using the item constructor function
				
				// A server spawns the networked pickup itself and sends a buffered Init. A client
				// asks the server to do it through SpawnItem.
				if (Network.isServer) {
					GameObject goob = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
					goob.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, itemIn);
				} else {
					GetComponent<NetworkView>().RPC("SpawnItem", RPCMode.Server, itemIn, MenuScript.player.transform.position);
				}
				StartCoroutine(EnterTalking());
				Talk(1,allegianceQuest,0);
			} else if (a == 1) {
				print ("alleg " + allegianceQuest);
				StartCoroutine(EnterTalking());
				Talk(1,allegianceQuest,0);
			} else if (a == 2) {
				StartCoroutine(EnterTalking());
				Talk(1,allegianceQuest,0);
			}
		}
		menuStory.SetActive(false);
	}
	void MenuStory() {
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/title"), Menuu.soundLevel / 10f);
		StartCoroutine(MenuStory2());


	}
	/// <summary>
	/// Waits 0.3 s, shows a burst at the player, and fills the description and three choice texts
	/// for allegiances 0–3. Any other value leaves the previous text in place.
	/// </summary>
	IEnumerator MenuStory2() {
		yield return new WaitForSeconds(0.3f);
		Instantiate(Resources.Load("burst"), MenuScript.player.transform.position, Quaternion.identity);

		if (Menuu.curAllegiance == 0) {
			//main
			txtStoryDesc[0].text = "Atlas and his scientists have engineered their MEGA WEAPON,\nand it's ready for use. The Destroyer looms over Mech City,\npreparing to devour the planet whole. What do you do?";
			//choice 1
			txtChoice0[0].text = "Give me the MEGA WEAPON. I'll take on the Destroyer myself.";
			//choice 2
			txtChoice1[0].text = "We must destroy the MEGA WEAPON, no one man should have all that power.";
			//choice 3
			txtChoice2[0].text = "Actually I'm gonna side with the Destroyer and kill all of humanity.";
		} else if (Menuu.curAllegiance == 1) {
			//main
			txtStoryDesc[0].text = "Roland's rebellion and Effie's army will be meeting at Mech\nCity, the birthplace of Starlight's freedom and democracy. The\nresult of this conflict will determine Starlight's entire future.";
			//choice 1
			txtChoice0[0].text = "I believe Roland. Starlight deserves to govern itself, even if there is risk.";
			//choice 2
			txtChoice1[0].text = "I believe Effie. Starlight's leave of the Federation would be catastrophic.";
			//choice 3
			txtChoice2[0].text = "Forget this political crap I'm killing everyone when I go to Mech City.";
		} else if (Menuu.curAllegiance == 2) {
			//main
			txtStoryDesc[0].text = "Faust has crafted the strongest vial of Aethercite yet. You\nhold the syringe in your hands as he stands face up towards\nthe sky, calling to the fabled Creator. What do you do?";
			//choice 1
			txtChoice0[0].text = "Inject the liquid Aethercite into yourself. For Faust. For the Creator.";
			//choice 2
			txtChoice1[0].text = "Throw the syringe on the floor and refuse to join Faust's Church.";
			//choice 3
			txtChoice2[0].text = "Stab Faust in the neck with the syringe, injecting the Aethercite into him.";
		} else if (Menuu.curAllegiance == 3) {
			//main
			txtStoryDesc[0].text = "Zeig offers you the Enigma Bomb, which is to be placed within\nMech City. Despite it being filled with innocents civilians\nand merchants, Mech City's Destruction is your final mission.";
			//choice 1
			txtChoice0[0].text = "Give me the Bomb. My loyalty lies with Gray Enigma.";
			//choice 2
			txtChoice1[0].text = "I won't do it. I cannot kill thousands more innocent lives.";
			//choice 3
			txtChoice2[0].text = "Gray Enigma is an immoral entity that must be destroyed!";
		}
		// Each text array has two elements, and element 1 is kept identical to element 0.
		txtStoryDesc[1].text = txtStoryDesc[0].text;
		txtChoice0[1].text = txtChoice0[0].text;
		txtChoice1[1].text = txtChoice1[0].text;
		txtChoice2[1].text = txtChoice2[0].text;

		// The menu is shown only after all texts are set, so it never appears with stale text.
		menuStory.SetActive(true);
	}
}
