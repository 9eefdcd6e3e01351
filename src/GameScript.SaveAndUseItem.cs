/*
 * Saves and restores the player's progress as integer keys in PreviewLabs.PlayerPrefs, and applies
 * the effect of using an inventory item. Keys that start with Menuu.curChar belong to one
 * character; the others ("sd", "arena", "gather", "storage", recipe grids, "storageLevel") are
 * shared by every character in the store. LoadGame reads back the keys SaveGame writes, in
 * matching loops, then applies first-load defaults and refreshes the inventory, storage and combat
 * bar. UseItem filters the request and starts the UseItemFinal coroutine, which briefly shows the
 * item in equipped slot 0, runs a per-id effect or enters build mode for block ids, then restores
 * the old slot. The Recover helpers and the allegiance methods (Starlight, Enigma, AetherCrystal)
 * are the shared effects that item use and quest progress call into.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Writes the whole save synchronously. When dood is 1, both chunk worlds also save their ship
	/// first. savingGame is true only while the writes run, and a call that finds it true just
	/// prints a message.
	/// </summary>
	public void SaveGame(int dood) {
		if (!savingGame) {
			print ("SaveGame()");
			if (dood == 1) {
				chunkWorld.SaveShip ();
				chunkWorldWall.SaveShip ();
			}
			savingGame = true;
			// Per-character keys are the character prefix followed by a suffix; for example, if
			// curChar is 1, inventory slot 12's id goes under "112id".
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "aq", allegianceQuest);
			PreviewLabs.PlayerPrefs.SetInt (Menuu.curChar + "choice", choice);
			PreviewLabs.PlayerPrefs.SetInt (Menuu.curChar + "lifetime", MenuScript.lifetime);
			// These loop counts (11 stats, 38 chips, 6 base stats, 5 arenas) must match LoadGame's
			// loops, or the values will be read into the wrong slots or lost.
			for(int i = 0; i < 11; i ++) {
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "cS" + i, Menuu.characterStat[i]);
			}
			for(int i = 0; i < 38; i ++) {
				PreviewLabs.PlayerPrefs.SetInt (Menuu.curChar + "cc" + i, combatChips [i]);
			}

			for (int i = 0; i < 6; i ++) {
				PreviewLabs.PlayerPrefs.SetInt("sd" + i, shipDroid[i]);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "pStat" + i, playerBaseStat[i]);
			}
			for(int i = 0; i < 5; i ++) {
				PreviewLabs.PlayerPrefs.SetInt("arena" + i, arenaUnlocked[i]);
			}

			// Quest keys put the slot index first, for example "0qType" to "2qRewardQ" for the
			// three quest slots.
			for (int i = 0; i < 3; i ++) {
				PreviewLabs.PlayerPrefs.SetInt ("qCompleted", questsCompleted);
				PreviewLabs.PlayerPrefs.SetInt (i + "qType", quest [i].type);
				PreviewLabs.PlayerPrefs.SetInt (i + "qNumberOf", quest [i].numberOf);
				PreviewLabs.PlayerPrefs.SetInt (i + "qThingID", quest [i].thingID);
				PreviewLabs.PlayerPrefs.SetInt (i + "qChallenge", quest [i].challengeLevel);
				PreviewLabs.PlayerPrefs.SetInt (i + "qTier", quest [i].tier);
				PreviewLabs.PlayerPrefs.SetInt (i + "qNumberOf2", quest [i].numberOf2);
				PreviewLabs.PlayerPrefs.SetInt (i + "qRewardID", quest [i].rewardID);
				PreviewLabs.PlayerPrefs.SetInt (i + "qRewardQ", quest [i].rewardQ);
			}

			// Each of the 45 inventory slots takes 11 keys: id, q, exp, tier, corrupted, three
			// aspects and three aspect levels. The gather and storage loops below use the same
			// layout.
			for(int i = 0; i <  45; i ++) {
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "id", inventory[i].id);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "q", inventory[i].q);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "exp", inventory[i].exp);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "tier", inventory[i].tier);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "corrupted", inventory[i].corrupted);

				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "a0", inventory[i].aspect[0]);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "a1", inventory[i].aspect[1]);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "a2", inventory[i].aspect[2]);

				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "aL0", inventory[i].aspectLvl[0]);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "aL1", inventory[i].aspectLvl[1]);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "" + i + "aL2", inventory[i].aspectLvl[2]);
			}
			// The 9 gather slots and 360 storage slots are saved without the character prefix, so
			// all characters share them.
			for(int i = 0; i < 9; i ++) {
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "id", gatherStorage[i].id);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "q", gatherStorage[i].q);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "exp", gatherStorage[i].exp);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "tier", gatherStorage[i].tier);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "corrupted", gatherStorage[i].corrupted);

				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "a0", gatherStorage[i].aspect[0]);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "a1", gatherStorage[i].aspect[1]);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "a2", gatherStorage[i].aspect[2]);

				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "aL0", gatherStorage[i].aspectLvl[0]);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "aL1", gatherStorage[i].aspectLvl[1]);
				PreviewLabs.PlayerPrefs.SetInt("gather" + i + "aL2", gatherStorage[i].aspectLvl[2]);
			}
			// Uses the same keys as SaveStorage, which writes only this part.
			for(int i = 0; i <  360; i ++) {
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "id", storage[i].id);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "q", storage[i].q);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "exp", storage[i].exp);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "tier", storage[i].tier);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "corrupted", storage[i].corrupted);

				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "a0", storage[i].aspect[0]);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "a1", storage[i].aspect[1]);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "a2", storage[i].aspect[2]);

				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "aL0", storage[i].aspectLvl[0]);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "aL1", storage[i].aspectLvl[1]);
				PreviewLabs.PlayerPrefs.SetInt("storage" + i + "aL2", storage[i].aspectLvl[2]);
			}

			// Grid keys take the form "{grid}p{row}r{column}"; for example, recipeUnlocked0[3,11]
			// goes under "0p3r11" and ultLocksUnlocked[5,35] under "2p5r35".
			for (int i = 0; i < 10; i ++) {
				for (int j = 0; j < 12; j ++) {
					PreviewLabs.PlayerPrefs.SetInt ("0p" + i + "r" + j, recipeUnlocked0[i,j]);
				}
			}
			for (int i = 0; i < 2; i ++) {
				for (int j = 0; j < 12; j ++) {
					PreviewLabs.PlayerPrefs.SetInt ("1p" + i + "r" + j, recipeUnlocked1[i,j]);
				}
			}
			for (int i = 0; i < 6; i ++) {
				for (int j = 0; j < 36; j ++) {
					PreviewLabs.PlayerPrefs.SetInt ("2p" + i + "r" + j, ultLocksUnlocked[i,j]);
				}
			}
			// hp, mana and exp are saved per character, while storageLevel is one shared key.
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "hp", hp);
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "mana", mana);
			PreviewLabs.PlayerPrefs.SetInt (Menuu.curChar + "exp", playerExp);
			PreviewLabs.PlayerPrefs.SetInt ("storageLevel", storageLevel);
			savingGame = false;
		} else {
			print("Attempting to SaveGame(), but already saving.");
		}
	}
	/// <summary>
	/// Writes only the 360 shared storage slots, using the same 11-key layout as SaveGame, so
	/// storage can be saved without rewriting everything else.
	/// </summary>
	private void SaveStorage() {
		for(int i = 0; i <  360; i ++) {
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "id", storage[i].id);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "q", storage[i].q);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "exp", storage[i].exp);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "tier", storage[i].tier);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "corrupted", storage[i].corrupted);

			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "a0", storage[i].aspect[0]);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "a1", storage[i].aspect[1]);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "a2", storage[i].aspect[2]);

			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "aL0", storage[i].aspectLvl[0]);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "aL1", storage[i].aspectLvl[1]);
			PreviewLabs.PlayerPrefs.SetInt("storage" + i + "aL2", storage[i].aspectLvl[2]);
		}
	}

	/// <summary>
	/// Rebuilds the in-memory state from the store. ResetStatics runs first, so every value read
	/// below is written over the reset state.
	/// </summary>
	void LoadGame() {
		print ("LoadGame()");
		ResetStatics ();

		// Reads the keys SaveGame writes, in the same shapes; any change to a key or a loop count
		// has to be made in both methods.
		MenuScript.lifetime = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "lifetime");
		allegianceQuest = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "aq");
		choice = PreviewLabs.PlayerPrefs.GetInt (Menuu.curChar + "choice");
		for(int i = 0; i < 11; i ++) {
			Menuu.characterStat[i] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "cS" + i);
		}

		for(int i = 0; i < 38; i ++) {
			combatChips[i] = PreviewLabs.PlayerPrefs.GetInt (Menuu.curChar + "cc" + i);
		}

		for(int i = 0; i <  45; i ++) {
			inventory[i].id = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "id");
			inventory[i].q = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "q");
			inventory[i].exp = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "exp");
			inventory[i].tier = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "tier");
			inventory[i].corrupted = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "corrupted");

			inventory[i].aspect[0] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "a0");
			inventory[i].aspect[1] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "a1");
			inventory[i].aspect[2] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "a2");

			inventory[i].aspectLvl[0] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "aL0");
			inventory[i].aspectLvl[1] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "aL1");
			inventory[i].aspectLvl[2] = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "" + i + "aL2");
		}

		for(int i = 0; i < 9; i ++) {
			gatherStorage[i].id = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "id");
			gatherStorage[i].q = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "q");
			gatherStorage[i].exp = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "exp");
			gatherStorage[i].tier = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "tier");
			gatherStorage[i].corrupted = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "corrupted");

			gatherStorage[i].aspect[0] = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "a0");
			gatherStorage[i].aspect[1] = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "a1");
			gatherStorage[i].aspect[2] = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "a2");

			gatherStorage[i].aspectLvl[0] = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "aL0");
			gatherStorage[i].aspectLvl[1] = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "aL1");
			gatherStorage[i].aspectLvl[2] = PreviewLabs.PlayerPrefs.GetInt("gather" + i + "aL2");
		}

		for(int i = 0; i <  360; i ++) {
			storage[i].id = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "id");
			storage[i].q = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "q");
			storage[i].exp = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "exp");
			storage[i].tier = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "tier");
			storage[i].corrupted = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "corrupted");

			storage[i].aspect[0] = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "a0");
			storage[i].aspect[1] = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "a1");
			storage[i].aspect[2] = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "a2");

			storage[i].aspectLvl[0] = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "aL0");
			storage[i].aspectLvl[1] = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "aL1");
			storage[i].aspectLvl[2] = PreviewLabs.PlayerPrefs.GetInt("storage" + i + "aL2");
		}
		for(int i = 0; i < 6; i ++) {
			playerBaseStat[i] = PreviewLabs.PlayerPrefs.GetInt (Menuu.curChar + "pStat" + i);
		}
		// In debug mode all five arenas are unlocked in memory only; the stored "arena" keys are
		// left unchanged.
		for(int i = 0; i < 5; i ++) {
			arenaUnlocked[i] = PreviewLabs.PlayerPrefs.GetInt ("arena" + i);
			if (debugMode) {
				arenaUnlocked[i] = 1;
			}
		}

		for (int i = 0; i < 10; i ++) {
			for (int j = 0; j < 12; j ++) {
				recipeUnlocked0[i,j] = PreviewLabs.PlayerPrefs.GetInt ("0p" + i + "r" + j);
			}
		}
		for (int i = 0; i < 2; i ++) {
			for (int j = 0; j < 12; j ++) {
				recipeUnlocked1[i,j] = PreviewLabs.PlayerPrefs.GetInt ("1p" + i + "r" + j);
			}
		}
		for (int i = 0; i < 6; i ++) {
			for (int j = 0; j < 36; j ++) {
				ultLocksUnlocked[i,j] = PreviewLabs.PlayerPrefs.GetInt ("2p" + i + "r" + j);
			}
		}
		// Reads 20 questline steps from the shared keys "quest0" to "quest19".
		for (int i = 0; i < 20; i ++) {
			questline [i] = PreviewLabs.PlayerPrefs.GetInt ("quest" + i);
		}
		// First-load setup for a character: the starting gear is granted once, the "starting" flag
		// is stored, and combat chip 0 is set to 1 in memory and in the store. This runs after
		// combatChips is loaded, so the load cannot overwrite chip 0.
		if (startingGear == 0) {
			startingGear = 1;
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "starting", 1);
			StartingGear ();
			combatChips [0] = 1;
			PreviewLabs.PlayerPrefs.SetInt (Menuu.curChar + "cc" + 0, 1);
		}
		// Both refresh coroutines start only after the inventory and storage arrays have been
		// filled above.
		StartCoroutine(RefreshInventory());
		StartCoroutine(RefreshStoragePage(0));
		storageLevel = PreviewLabs.PlayerPrefs.GetInt ("storageLevel");
		// A stored storageLevel of 0 is treated as unset, so the lowest level used is 1.
		if (storageLevel == 0) {
			storageLevel = 1;
		}
		RefreshCombatBar ();
		// A questline[2] value of 1 is moved on to 2 at load and stored under "quest2".
		if (questline [2] == 1) {
			questline [2] = 2;
			PreviewLabs.PlayerPrefs.SetInt ("quest2", 2);
		}

		menuDeathing = false;
	}

	/// <summary>
	/// Does nothing while the player is dead or leaving combat mode. Ids 1–299 are usable items and
	/// ids 2000 and above are blocks; 0 and 300–1999 are ignored. usingItem stops a second use from
	/// starting while one is running.
	/// </summary>
	void UseItem(int slot) {
		if (!dead && !exitingcombatmode) {
			if (inventory[slot].id < 300 && inventory[slot].id != 0) {
				if (!usingItem) {
					usingItem = true;
					StartCoroutine(UseItemFinal (slot));
				}
			} else if (inventory[slot].id >= 2000 && inventory[slot].id != 0) {
				//cases for blocks
				if (!usingItem) {
					usingItem = true;
					StartCoroutine (UseItemFinal (slot));
				}
			}
		}
	}

	/// <summary>
	/// Adds n and broadcasts ENERGYTEXT with the raw n before clamping. For example, with energy
	/// 95, maxenergy 100 and n 10, the text shows 10 but energy ends at 100.
	/// </summary>
	void RecoverStamina(int n) {
		energy += n;
		MenuScript.player.GetComponent<NetworkView>().RPC("ENERGYTEXT", RPCMode.All, n);
		if (energy > maxenergy) {
			energy = maxenergy;
		}
		UpdateEnergy ();
		
	}
	/// <summary>
	/// Works like RecoverStamina for mana: it adds n, broadcasts the unclamped n, clamps to
	/// maxmana, then updates the display.
	/// </summary>
	void RecoverMana(int n) {
		mana += n;

		MenuScript.player.GetComponent<NetworkView>().RPC("MANATEXT", RPCMode.All, n);
		if (mana > maxmana) {
			mana = maxmana;
		}
		UpdateMana();
	}
	/// <summary>
	/// Heals only while hp is above 0, so at zero or below no healing and no heal text occur.
	/// Otherwise it clamps to maxhp like the other Recover helpers.
	/// </summary>
	public void RecoverHP(int n) {
		if (hp > 0) {
			hp += n;
			MenuScript.player.GetComponent<NetworkView> ().RPC ("HEALTEXT", RPCMode.All, n);
			if (hp > maxhp) {
				hp = maxhp;
			}
			UpdateHP ();
		}
		
	}

	/// <summary>
	/// Sets the shared "lightsworn" flag before calling TD three times with 9999. Case 56 checks
	/// this flag, so the effect happens once per store.
	/// </summary>
	void LightSworn() {
		PreviewLabs.PlayerPrefs.SetInt ("lightsworn", 1);
		TD (9999);
		TD (9999);
		TD (9999);
	}
	/// <summary>
	/// Only for allegiance 1 with allegianceQuest at least 10. Choice 1 hides effie, choice 2 hides
	/// roland, and choice 3 hides both. Nothing here shows them again.
	/// </summary>
	public void Starlight() {
		if (Menuu.curAllegiance == 1 && allegianceQuest >= 10 && choice == 1) {
			effie.SetActive(false);
		}
		if (Menuu.curAllegiance == 1 && allegianceQuest >= 10 && choice == 2) {
			roland.SetActive(false);
		}
		if (Menuu.curAllegiance == 1 && allegianceQuest >= 10 && choice == 3) {
			roland.SetActive(false);
			effie.SetActive(false);
		}
	}
	/// <summary>
	/// For allegiance 3, quest step 10 or more and choice 3, zeig is hidden. The first time, arena
	/// 3 is also unlocked in memory and in the store, with a txtF effect and a sound; the
	/// arenaUnlocked[3] check keeps later calls from repeating that.
	/// </summary>
	public void Enigma() {
		if (Menuu.curAllegiance == 3 && allegianceQuest >= 10 && choice == 3) {
			zeig.SetActive(false);
			if (arenaUnlocked [3] == 0) {
				Instantiate (Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
				PreviewLabs.PlayerPrefs.SetInt("arena3", 1);
				arenaUnlocked [3] = 1;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
			}
		}
	}
	/// <summary>
	/// The crystal shows, with a burst effect, only for allegiance 0 once allegianceQuest passes 2;
	/// in every other case it is hidden. Item 46 calls this right after raising the step from 2 to
	/// 3, which is when the crystal first appears. The later checks hide NPCs once the allegiance
	/// quest reaches 10, depending on choice.
	/// </summary>
	public void AetherCrystal() {
		if (Menuu.curAllegiance == 0 && allegianceQuest > 2) {
			crystalObj.SetActive (true);
			Instantiate (Resources.Load ("clickBurst2"), crystalObj.transform.position, Quaternion.identity);
		} else {
			crystalObj.SetActive (false);
		}
		if (Menuu.curAllegiance == 0 && allegianceQuest >= 10 && choice == 3) {
			atlas.SetActive (false);
			lenny.SetActive (false);
		}
		if (Menuu.curAllegiance == 0 && allegianceQuest >= 10 && choice == 2) {
			atlas.SetActive (false);
		}
		if (Menuu.curAllegiance == 3 && allegianceQuest >= 10 && choice == 3) {
			zeig.SetActive (false);
		}
	}

	/// <summary>
	/// Saves equipped slot 0, puts the used item's id there and sends UA with that array. After a
	/// final 0.1 s wait it restores the old id and sends UA again with 0. Block ids clear usingItem
	/// right away and skip the 0.5 s wait.
	/// </summary>
	IEnumerator UseItemFinal(int slot) {
		int previousID = equippedIDs[0];
		equippedIDs [0] = inventory [slot].id;
		if (inventory [slot].id < 2000) {
			MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 2, dead);
			MenuScript.player.SendMessage ("Use");
			// The effect switch below runs after this 0.5 s wait and reads inventory[slot] again,
			// so it acts on whatever the slot holds at that moment.
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (UsingItem ());
			inventoryBarObj [slot].GetComponent<Animation> ().Play ();
		} else {
			usingItem = false;
		}
		// Each consuming case takes 1 from q and then calls RefreshSlot. Cases 46 and 56 consume
		// only when their condition holds, and ids with no case are not consumed.
		if (inventory [slot].id < 2000) {
			switch (inventory [slot].id) {
			case 41:
				// Case 41 spawns "i2" through the network at the mouse's world position with z 0,
				// sends it Chip with 38, and uses one item.
				Vector3 pos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
				GameObject cc = (GameObject)Network.Instantiate (Resources.Load ("i2"), pos, Quaternion.identity, 0);
				cc.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, 38);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 44:
				// The portal cases (44, 48, 55, 74) each add 3 uses to portalUses index 12, 11, 8
				// or 13 and store the new count under "portalUses" plus that index.
				portalUses[12] += 3;
				PreviewLabs.PlayerPrefs.SetInt("portalUses12", portalUses[12]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 46:
				// Case 46 works only with x below -230, y above 90, allegiance 0 and
				// allegianceQuest exactly 2. It raises the step to 3, levels up the allegiance and
				// updates the crystal; outside those conditions the item is kept.
				if (MenuScript.player.transform.position.x < -230) {
					if (MenuScript.player.transform.position.y > 90 && allegianceQuest == 2 && Menuu.curAllegiance == 0) {
						allegianceQuest = 3;
						LevelUpAllegiance ();
						AetherCrystal ();
						inventory [slot].q -= 1;
						RefreshSlot (slot);
					}
				}
				break;
			case 47:
				MenuScript.player.GetComponent<NetworkView> ().RPC ("PLATINUM", RPCMode.All);
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 48:
				portalUses[11] += 3;
				PreviewLabs.PlayerPrefs.SetInt("portalUses11", portalUses[11]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 50:
				GlobAether ();
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 54:
				// On the server the prize is spawned directly; a client asks the server by RPC
				// with its position. In both cases the item is used here. Case 58 works the same
				// way.
				if (Network.isServer) {
					MysteryBox (MenuScript.player.transform.position);
				} else {
					GetComponent<NetworkView> ().RPC ("MysteryBox", RPCMode.Server, MenuScript.player.transform.position);
				}
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 55:
				portalUses[8] += 3;
				PreviewLabs.PlayerPrefs.SetInt("portalUses8", portalUses[8]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 56:
				if(PreviewLabs.PlayerPrefs.GetInt("lightsworn") == 0) {
					LightSworn ();
					inventory [slot].q -= 1;
					RefreshSlot (slot);
				}
				break;
			case 58:
				if (Network.isServer) {
					EpicPrize (MenuScript.player.transform.position);
				} else {
					GetComponent<NetworkView> ().RPC ("EpicPrize", RPCMode.Server, MenuScript.player.transform.position);
				}
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			case 60:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				// Healing potions 60, 65 and 70 restore 2, 5 and 12 hp. Mana potions 61, 66 and 71
				// restore 5, 15 and 30. Stamina potions 62, 67 and 72 restore 10, 30 and 100. Item
				// 73 applies all three top amounts.
				RecoverHP(2);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 61:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverMana (5);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 62:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverStamina (10);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 64:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				// Items 64, 68 and 69 each take 50 from poison, frost or burn, clamped at 0; for
				// example, frost 30 becomes -20 and is set to 0.
				poison-= 50;
				if (poison < 0) {
					poison = 0;
				}
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 65:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP (5);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 66:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverMana (15);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 67:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverStamina (30);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 68:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				frost -= 50;
				if (frost < 0) {
					frost = 0;
				}
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 69:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				burn -= 50;
				if (burn < 0) {
					burn = 0;
				}
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 70:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP (12);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 71:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverMana (30);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 72:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverStamina(100);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 73:
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/drink"), Menuu.soundLevel / 10f);
				RecoverHP (12);
				RecoverMana (30);
				RecoverStamina(100);
				inventory [slot].q -= 1;
				RefreshSlot(slot);
				break;
			case 74:
				portalUses[13] += 3;
				PreviewLabs.PlayerPrefs.SetInt("portalUses13", portalUses[13]);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel / 10f);
				inventory [slot].q -= 1;
				RefreshSlot (slot);
				break;
			default:
				break;
			}
		} else {
			// For blocks, curBlockID and curBlockSlot record what build mode will place.
			inventoryBarObj [slot].GetComponent<Animation> ().Play ();
			curBlockID = inventory [slot].id;
			curBlockSlot = slot;
			Renderer rend = hoverSprite.GetComponent<Renderer> ();
			// Ids 2100–2199 and ids 2400 and above have their own material at full scale. Other
			// block ids use one 4×4 spritesheet, so the scale is a quarter and GetOffset picks the
			// cell.
			if ((curBlockID >= 2100 && curBlockID < 2200) || curBlockID >= 2400) {
				rend.material = (Material)Resources.Load ("construct/c" + curBlockID);
				rend.material.mainTextureScale = new Vector2 (1, 1);
			} else { 
				rend.material = (Material)Resources.Load ("construct/spritesheet");
				rend.material.mainTextureScale = new Vector2 (1 / 4f, 1 / 4f);
				rend.material.mainTextureOffset = GetOffset (curBlockID);
			}

			// Ids 2200–2299 put the hover sprite at local z 2; all other blocks put it at 0.
			if (curBlockID >= 2200 && curBlockID < 2300) {
				hoverSprite.transform.localPosition = new Vector3 (0, 0, 2);
			} else {
				hoverSprite.transform.localPosition = new Vector3 (0, 0, 0);
			}
			
			// Selecting a block enters build mode; if build mode is already on, only the sound
			// plays.
			if (!buildMode) {
				EnterBuildMode ();
			} else {
				//reselected your block. no cost. 
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/buildmode"));
			}
		}
		// The equipped-slot restore runs after this wait for both items and blocks.
		yield return new WaitForSeconds(0.1f);
		equippedIDs[0] = previousID;
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
	}
}
