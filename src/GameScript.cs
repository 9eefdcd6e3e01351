/*
 * Holds shared game state and runs part of the game's menu, currency, portal, audio and network
 * logic inside one partial MonoBehaviour. Static fields expose player stats, flags and quest data
 * to other scripts as GameScript.X, while instance fields hold scene references, item arrays and
 * UI flags. The currency getters and removers scan the 45-slot inventory for one item id, and the
 * removers call RefreshSlot after every change so icons stay in step. Multiplayer actions branch
 * on Network.isServer: the server acts directly, and a client sends an RPC to the server or to the
 * other peers. Paired text labels are set at index 0 and then copied into index 1.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public partial class GameScript : MonoBehaviour
{
	// Statics that other scripts read as GameScript.X.
	public static int allegianceQuest, cadetValue, challengeLevel, choice;
	public static int hp, mana, maxhp, maxmana;
	public static bool combatMode, debugMode, inInstance, isTown;
	public static int[] equippedIDs = new int[8];
	public static int[] MODS = new int[25];
	public static int[] shipDroid = new int[6];
	public static int[] teleporter = new int[10];
	public static Quest[] quest = new Quest[3];
	public static Vector3 doorPos;

	// Scene references.
	public GameObject menuBook, menuCombat, menuCraft, menuCraftObj, menuDeath, menuEmblemForge, menuGather;
	public GameObject menuGearMods, menuLeft, menuPause, menuPlanets, menuPrism, menuQuest, menuRecipe;
	public GameObject menuRight, menuStorage, menuStory, menuTalking, menuTop, menuTrasher, menuUnlocked;
	public GameObject barCraft, barEnergy, barEnergyback, barHP, barHPback, BARMANA, barMana, barManaback;
	public GameObject bbEmblem, bbPrism, bbTrasher, bClone, bMainMenu, bRecipe, buttonCraft;
	public GameObject cursorEmblemForge, cursorPrism, cursorTrasher, buildBar, buildGrid, hoverBuild;
	public GameObject holdingItemBack, holdingItemIcon, holdingItemObj, hoverItem, hoverSprite;
	public GameObject inventoryBar, inventoryMain, itemWiper, actionCursor, skillBar, halfBarImmobile;
	public GameObject allegianceObj, classObj, talkingPortrait, planetObj, planetSelector, storageSelect;
	public GameObject previewObj, recipeButtons, recipeVictory, ultLocksObj, savingGameMenu, txtBuild;
	public GameObject unlockedIcon, unlockedObj, unlockedParticles, lockbox, loopBox, musicbox, fadeObj;
	public GameObject atlas, crystalObj, effie, lenny, ringaboltObj, roland, zeig;
	public GameObject TileManager, WallManager;
	public GameObject explode, meteor, meteor2;
	public ChunkWorld chunkWorld, chunkWorldWall;
	public AnimOffset modWires;
	public ParticleSystem sparks, sparks2;
	public TextMesh holdingItemTxt, txtWaiting;
	public GameObject[] blackBar = new GameObject[2];
	public GameObject[] menudeathsub = new GameObject[3], particles = new GameObject[3];
	public GameObject[] questObj = new GameObject[3], inventoryQuestIcon = new GameObject[3];
	public GameObject[] modObj = new GameObject[3], modIcon = new GameObject[1], modIconBack = new GameObject[1];
	public GameObject[] craftIcon = new GameObject[4], craftIconBack = new GameObject[4];
	public GameObject[] combatChipObj = new GameObject[6], inventoryBarObj = new GameObject[6];
	public GameObject[] lootChestObj = new GameObject[6], shipDroidIcon = new GameObject[6];
	public GameObject[] gatherStorageIcon = new GameObject[9], gatherStorageIconBack = new GameObject[9];
	public GameObject[] deathStat = new GameObject[11];
	public GameObject[] recipeLock = new GameObject[12], storageButton = new GameObject[12];
	public GameObject[] planetGuard = new GameObject[20];
	public GameObject[] storageIcon = new GameObject[30], storageIconBack = new GameObject[30];
	public GameObject[] ultLocks = new GameObject[36];
	public GameObject[] invIcon = new GameObject[45], invIconBack = new GameObject[45];
	public TextMesh[] txtAge = new TextMesh[2], txtAllegiance = new TextMesh[2], txtClass = new TextMesh[2];
	public TextMesh[] txtChallengeCost = new TextMesh[2], txtChallengeLevel = new TextMesh[2];
	public TextMesh[] txtChoice0 = new TextMesh[2], txtChoice1 = new TextMesh[2], txtChoice2 = new TextMesh[2];
	public TextMesh[] txtCraft = new TextMesh[2], txtCraftName = new TextMesh[2], txtCraftTip = new TextMesh[2];
	public TextMesh[] txtDeathLevel = new TextMesh[2], txtDeathName = new TextMesh[2];
	public TextMesh[] txtHP = new TextMesh[2], txtMana = new TextMesh[2], txtEnergy = new TextMesh[2];
	public TextMesh[] txtMusic = new TextMesh[2], txtSound = new TextMesh[2], txtQuit = new TextMesh[2];
	public TextMesh[] txtName = new TextMesh[2], txtScore = new TextMesh[2], txtStoryDesc = new TextMesh[2];
	public TextMesh[] txtPlanetName = new TextMesh[2], txtHostile = new TextMesh[2], txtPortalUses = new TextMesh[2];
	public TextMesh[] txtStorageCost = new TextMesh[2], txtTalkingName = new TextMesh[2];
	public TextMesh[] txtUnlockedName = new TextMesh[2], txtUnlockedType = new TextMesh[2];
	public TextMesh[] txtQCraft = new TextMesh[4], txtMods = new TextMesh[6], txtQgatherStorage = new TextMesh[9];
	public TextMesh[] txtPlayerStat = new TextMesh[12], txtDeathStat = new TextMesh[22];
	public TextMesh[] txtQStorage = new TextMesh[30], txtQ = new TextMesh[36];

	// Set at run time from the player object.
	GameObject droidManager;
	GameObject[] droid = new GameObject[6];

	// Items.
	Item holdingItem, geartobecrafted, alchemytobecrafted;
	/// <summary>
	/// Each inventory slot lines up with the 45 invIcon and invIconBack objects, and storage's 360
	/// entries equal the 12 storageButton entries times the 30 storageIcon slots.
	/// </summary>
	Item[] inventory = new Item[45], storage = new Item[360], craft = new Item[4];
	Item[] gatherStorage = new Item[9], modSlot = new Item[1], inventoryQuest = new Item[3];

	// State.
	public bool[] activated = new bool[6];
	public bool gatherer;
	bool[] skillUsin = new bool[6];
	bool activateWaiting, auguring, buildMode, caiusing, canCraft, cantdying, combatSwitching, crafting;
	bool dead, droppingItem, effieDead, emblemAgain, emblemForging, exitingcombatmode, exitTalking;
	bool flushing, holdingCombatChip, inShip, inventoryOpen, menuDeathing, moloching;
	public bool hoveringobj;
	bool onPurpose, pausing, planetTeleing, prismAgain, prisming, retrying, rolandDead, savingGame;
	bool selectingChest, shiftclicking, shifting, skilling, talking, trashAgain, trashing, usingItem, warding;
	/// <summary>
	/// curPlanet is the planet selected in the menu, and curPlanetTrue is the last planet
	/// PlanetTele acted on. PlanetTele only runs while the two differ.
	/// </summary>
	int curA, curB, curC, curBlockID, curBlockSlot, curChest, curPlanet, curPlanetTrue, curRecipePage;
	int curStoragePage, slotID, craftType, craftValue, selectedOption, readyPlayers, score;
	public int burn, frost, poison;
	/// <summary>
	/// hivemindCounter is advanced by Hivemind on the server and set to -500 after the boss spawns.
	/// </summary>
	int capped, pastCap, deathCounter, districtLevel, droidCount, hivemindCounter;
	int energy, maxenergy, playerExp, playerLevel, portalLevel, storageLevel, startingGear;
	public int nextBiome;
	int objectivesComplete, questsCompleted;
	float age, immobile;
	/// <summary>
	/// CheckCheat compares this against two fixed sequences and clears it once a sequence matches
	/// or the string grows past 10 characters.
	/// </summary>
	string cheatstring;
	Vector3 spawnPos;
	Ray ray;
	RaycastHit hit;
	int[] arenaUnlocked = new int[5];
	int[] playerBaseStat = new int[6], GEARSTAT = new int[6], CHIPSTAT = new int[6];
	int[] chestHit = new int[6], depth = new int[6];
	int[] tempCharacterStat = new int[11];
	int[] planetRelics = new int[20], portalUses = new int[20], questline = new int[20];
	int[] combatChips = new int[38];
	int[,] CHESTLOOT = new int[6,16];
	int[,] recipeUnlocked0 = new int[10,12], recipeUnlocked1 = new int[2,12];
	int[,] ultLocksUnlocked = new int[6,36];

	/// <summary>
	/// Raises challengeLevel by one, up to a cap of 3. The label shows the next level and the cost
	/// of reaching it. For example, going from 0 to 1 shows "Challenge Lv.2" with cost
	/// GetChallengeCost(1) = 10000, and reaching 3 shows MAX with an empty cost. Calls made at the
	/// cap do nothing.
	/// </summary>
	[RPC] void ChallengeUp2()
	{
		if (challengeLevel < 3) {
			challengeLevel++;
			GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip> ("Au/purchaseDif"), Menuu.soundLevel/10);
			if (challengeLevel == 3) {
				txtChallengeLevel[0].text = "Challenge Lv.MAX";
				txtChallengeCost[0].text = "";
			} else {
				txtChallengeLevel[0].text = "Challenge Lv." + (challengeLevel+1);
				txtChallengeCost[0].text = ""+GetChallengeCost(challengeLevel);
			}
			txtChallengeLevel[1].text = txtChallengeLevel[0].text;
			txtChallengeCost[1].text = txtChallengeCost[0].text;
			// Only the other peers get the new level through ChallengeUp3, because this instance
			// has already updated its own labels above.
			GetComponent<NetworkView>().RPC("ChallengeUp3", RPCMode.Others, challengeLevel);
		}
	}
	/// <summary>
	/// Receiver side of ChallengeUp2: it adopts the sender's level and rebuilds the button through
	/// RefreshChallengeButton instead of incrementing locally, so repeated messages cannot push the
	/// level past the sender's value.
	/// </summary>
	[RPC]void ChallengeUp3(int a)
	{
		challengeLevel = a;
		RefreshChallengeButton();
	}
	/// <summary>
	/// Maps a challenge level to its cost: 0 gives 5000, 1 gives 10000 and 2 gives 15000. Any other
	/// value, including the capped level 3, falls through and returns 0.
	/// </summary>
	int GetChallengeCost(int a)
	{
		int cost = 0;
		switch (a) {
		case 0:
			cost = 5000;
			break;
		case 1:
			cost = 10000;
			break;
		case 2:
			cost = 15000;
			break;
		}
		return cost;
	}
	void PlanetTele()
	{
		// The planetTeleing flag blocks a second teleport until PlanetTel clears it 0.5 seconds
		// later. The planet check skips a teleport to the planet that was already chosen.
		if (!planetTeleing && curPlanetTrue != curPlanet) {
			RefreshChallengeButton();
			Vector3 pos1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Instantiate (Resources.Load("clickBurst"), new Vector3(pos1.x, pos1.y, 0), Quaternion.identity);
			
			planetTeleing = true;
			// The server changes the portal itself, while a client asks the server to do so by
			// RPC. Both then spend a portal use locally and refresh the planet menu.
			if (Network.isServer) {
				
				ChangePortal (curPlanet, challengeLevel);
				
				// A stored value of -1 is never decremented. Any other count drops by one and is
				// saved under "portalUses" plus the planet index, for example "portalUses4".
				if (portalUses[curPlanet] != -1) {
					portalUses[curPlanet]-=1;
					PreviewLabs.PlayerPrefs.SetInt("portalUses"+curPlanet, portalUses[curPlanet]);
				}
				Planets ();
			} else {
				
				GetComponent<NetworkView>().RPC ("ChangePortal", RPCMode.Server, curPlanet, challengeLevel);
				if (portalUses[curPlanet] != -1) {
					portalUses[curPlanet]-=1;
					PreviewLabs.PlayerPrefs.SetInt("portalUses"+curPlanet, portalUses[curPlanet]);
				}
				Planets ();
			}
			StartCoroutine (PlanetTel ());
			// Recording the target here makes the guard above refuse the same planet until
			// curPlanet changes again.
			curPlanetTrue = curPlanet;
		}
	}
	IEnumerator PlanetTel()
	{
		yield return new WaitForSeconds(0.5f);
		planetTeleing = false;
	}
	/// <summary>
	/// Each getter sums the quantity q of every inventory slot holding its item id, so stacks
	/// spread over several slots add up. A slot with id 49 and q 3 plus another with q 5 gives 8.
	/// </summary>
	public int GetBadges()
	{
		int badgeAmt = 0;
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 49)
			{
				badgeAmt += inventory[i].q;
			}
		}
		return badgeAmt;
	}
	public int GetTrophies()
	{
		int trophyAmt = 0;
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 59)
			{
				trophyAmt += inventory[i].q;
			}
		}
		return trophyAmt;
	}
	public int GetCredits()
	{
		int creditAmt = 0;
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 52)
			{
				creditAmt += inventory[i].q;
			}
		}
		return creditAmt;
	}
	public int GetFragments()
	{
		int fragmentAmt = 0;
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 51)
			{
				fragmentAmt += inventory[i].q;
			}
		}
		return fragmentAmt;
	}
	public int GetScraps()
	{
		int scrapAmt = 0;
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 57)
			{
				scrapAmt += inventory[i].q;
			}
		}
		return scrapAmt;
	}
	/// <summary>
	/// Each remover takes removeAmt from matching slots in index order. A slot smaller than the
	/// remainder is emptied and the loop continues, an exact match empties the slot and stops, and
	/// a larger slot is reduced and stops. For example, removing 12 from stacks of 5 and 10 empties
	/// the first slot and leaves 3 in the second. If the matching stacks total less than removeAmt,
	/// every one is emptied and the rest is dropped.
	/// </summary>
	public void RemoveBadges(int removeAmt)
	{
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 49)
			{
				if(removeAmt - inventory[i].q > 0)
				{
					removeAmt-=inventory[i].q;
					inventory[i] = EmptyItem();
					RefreshSlot(i);
				} else {
					if(removeAmt - inventory[i].q == 0)
					{
						inventory[i] = EmptyItem();
						RefreshSlot(i);
						break;
					} else {
						inventory[i].q-=removeAmt;
						RefreshSlot(i);
						break;
					}
				}
			}
		}
	}
	public void RemoveFragments(int removeAmt)
	{
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 51)
			{
				if(removeAmt - inventory[i].q > 0)
				{
					removeAmt-=inventory[i].q;
					inventory[i] = EmptyItem();
					RefreshSlot(i);
				} else {
					if(removeAmt - inventory[i].q == 0)
					{
						inventory[i] = EmptyItem();
						RefreshSlot(i);
						break;
					} else {
						inventory[i].q-=removeAmt;
						RefreshSlot(i);
						break;
					}
				}
			}
		}
	}
	public void RemoveScraps(int removeAmt)
	{
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 57)
			{
				if(removeAmt - inventory[i].q > 0)
				{
					removeAmt-=inventory[i].q;
					inventory[i] = EmptyItem();
					RefreshSlot(i);
				} else {
					if(removeAmt - inventory[i].q == 0)
					{
						inventory[i] = EmptyItem();
						RefreshSlot(i);
						break;
					} else {
						inventory[i].q-=removeAmt;
						RefreshSlot(i);
						break;
					}
				}
			}
		}
	}
	public void RemoveCredits(int removeAmt)
	{
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 52)
			{
				if(removeAmt - inventory[i].q > 0)
				{
					removeAmt-=inventory[i].q;
					inventory[i] = EmptyItem();
					RefreshSlot(i);
				} else {
					if(removeAmt - inventory[i].q == 0)
					{
						inventory[i] = EmptyItem();
						RefreshSlot(i);
						break;
					} else {
						inventory[i].q-=removeAmt;
						RefreshSlot(i);
						break;
					}
				}
			}
		}
	}
	public void RemoveTrophies(int removeAmt)
	{
		for (int i = 0; i < 45; i++) {
			if(inventory[i].id == 59)
			{
				if(removeAmt - inventory[i].q > 0)
				{
					removeAmt-=inventory[i].q;
					inventory[i] = EmptyItem();
					RefreshSlot(i);
				} else {
					if(removeAmt - inventory[i].q == 0)
					{
						inventory[i] = EmptyItem();
						RefreshSlot(i);
						break;
					} else {
						inventory[i].q-=removeAmt;
						RefreshSlot(i);
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs only on the server. Random.Range(0,7) with integers returns 0 to 6, so each call has a
	/// one-in-seven chance to advance the counter. At 1 and 2 it broadcasts EPICTEXT lines, and at
	/// 3 it broadcasts BOSS and spawns the hivemind 75 units above the player.
	/// </summary>
	void Hivemind()
	{
		if (Network.isServer) {
			int randy = UnityEngine.Random.Range(0,7);
			if (randy == 0) {
				hivemindCounter++;
				if (hivemindCounter >= 3) {
					GetComponent<NetworkView>().RPC ("BOSS", RPCMode.All, 1);
					Network.Instantiate (Resources.Load ("e/hivemind"), new Vector3 (MenuScript.player.transform.position.x, MenuScript.player.transform.position.y + 75, 0), Quaternion.identity, 0);
					// Resetting to -500 means the next warning text needs 501 more successful
					// rolls and the next spawn needs 503.
					hivemindCounter = -500;
				} else if (hivemindCounter >= 2) {
					GetComponent<NetworkView>().RPC ("EPICTEXT", RPCMode.All, 2);
				} else if (hivemindCounter >= 1) {
					GetComponent<NetworkView>().RPC ("EPICTEXT", RPCMode.All, 1);
				}
			}
		}
	}
	/// <summary>
	/// Shows the broadcast line through Talk using the index passed in, but it is skipped while the
	/// death menu is active.
	/// </summary>
	[RPC]void EPICTEXT(int a)
	{
		if (!menuDeathing) {
			StartCoroutine(EnterTalking2());
			Talk (99, a, 0);
		}
	}
	void CloseAllMenus()
	{
		// Build mode is left first, so its own cleanup runs before the menu objects it may depend
		// on are hidden.
		if (buildMode) {
			ExitBuildMode();
		}
		inventoryOpen = false;
		menuPlanets.SetActive (false);
		menuCombat.SetActive (false);
		skillBar.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip> ("Au/invClose"), Menuu.soundLevel/10);
		inventoryMain.SetActive (false);
		menuStorage.SetActive (false);
		menuQuest.SetActive(false);
		menuGearMods.SetActive(false);
		menuBook.SetActive (false);
		menuEmblemForge.SetActive (false);
		menuTrasher.SetActive (false);
		menuPrism.SetActive (false);
		menuGather.SetActive (false);
		menuStory.SetActive (false);
		hoverItem.SetActive (false);
		menuCraft.SetActive (false);
		menuRecipe.SetActive (false);
		emblemAgain = false;
		curRecipePage = 0;
		// EmblemForging, Trasher and Prismer are only called while their flags are set, so their
		// modes are not entered from a closed menu.
		if (emblemForging) {
			EmblemForging();
		}
		if (trashing) {
			Trasher();
		}
		if (prisming) {
			Prismer();
		}
		// An id of 0 marks an empty hand. Any held item is dropped before the crafting and mod
		// slots are emptied, so nothing stays attached to the cursor.
		if (holdingItem.id != 0) {
			DropItem();
		}
		DropCraftItems();
		DropModItems();
		crafting = false;
		canCraft = false;
		if (talking) {
			
			StartCoroutine(ExitTalking());
		}
		// Resets the first six player stat labels to their base scale of 0.004, undoing any
		// enlargement made while menus were open.
		for(int i = 0; i < 6; i++) {
			txtPlayerStat[i].transform.localScale = new Vector3(0.004f, 0.004f, 1);
		}
	}
	void CheckCheat()
	{
		if (cheatstring == "2211221100") {
			GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip> ("Au/glitter"), Menuu.soundLevel/10);
			// Random.Range with integer bounds excludes the upper bound, so this range yields id
			// 1030. The tier comes from GetRandomTier, and the aspect arrays start at zero.
			Item no = new Item(UnityEngine.Random.Range(1030,1031),1,0,GetRandomTier(),0,new int[3],new int[3]);
			// The item is flattened into 11 ints in the order id, q, exp, tier, corrupted, three
			// aspects and three aspect levels, which is the array the Init and SpawnItem RPCs
			// receive.
			int[] data = {no.id, no.q, no.exp, no.tier, no.corrupted, no.aspect[0], no.aspect[1], no.aspect[2],
				no.aspectLvl[0], no.aspectLvl[1], no.aspectLvl[2]};
			// The server spawns the pickup itself and buffers Init so late joiners also see it. A
			// client asks the server to spawn it at the player's position.
			if(Network.isServer) {
				GameObject item = (GameObject)Network.Instantiate((GameObject)Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
				item.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, data);
			} else {
				GetComponent<NetworkView>().RPC( "SpawnItem", RPCMode.Server, data, MenuScript.player.transform.position);
			}
			cheatstring = "";
		} else if (cheatstring == "1111222200") {
			GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip> ("Au/glitter"), Menuu.soundLevel/10);
			Item no = new Item(UnityEngine.Random.Range(47,48),1,0,GetRandomTier(),0,new int[3],new int[3]);
			int[] data = {no.id, no.q, no.exp, no.tier, no.corrupted, no.aspect[0], no.aspect[1], no.aspect[2],
				no.aspectLvl[0], no.aspectLvl[1], no.aspectLvl[2]};
			if(Network.isServer) {
				GameObject item = (GameObject)Network.Instantiate((GameObject)Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity, 0);
				item.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, data);
			} else {
				GetComponent<NetworkView>().RPC( "SpawnItem", RPCMode.Server, data, MenuScript.player.transform.position);
			}
			cheatstring = "";
		}
		if (cheatstring.Length > 10) {
			cheatstring = "";
		}
	}
	void ChangeSound(int dir)
	{
		// A dir of 0 lowers the volume and wraps from 0 to 10, and any other value raises it and
		// wraps from 10 to 0, so the level stays within 0 to 10.
		if (dir == 0) {
			if (Menuu.soundLevel > 0) {
				Menuu.soundLevel-=1;
			} else {
				Menuu.soundLevel = 10;
			}
		} else if (Menuu.soundLevel < 10) {
			Menuu.soundLevel+=1;
		} else {
			Menuu.soundLevel = 0;
		}
		// Both levels are saved together, with musicLevel cast to int. loopBox is then told to
		// reapply its volume through SendMessage before the labels are redrawn.
		PreviewLabs.PlayerPrefs.SetInt ("musicLevel", (int)Menuu.musicLevel);
		PreviewLabs.PlayerPrefs.SetInt ("soundLevel", (int)Menuu.soundLevel);
		loopBox.SendMessage ("UpdateVolume");
		RefreshAudio ();
	}
	/// <summary>
	/// Writes both volume levels into their label pairs and copies index 0 into index 1, so each
	/// pair always shows the same text.
	/// </summary>
	void RefreshAudio()
	{
		txtMusic [0].text = "" + Menuu.musicLevel;
		txtMusic [1].text = txtMusic [0].text;
		txtSound [0].text = "" + Menuu.soundLevel;
		txtSound [1].text = txtSound [0].text;
	}
}
