using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public partial class GameScript : MonoBehaviour
{
	// ITEMS
	/// <summary>
	/// The all-zero item that marks an empty slot.
	/// </summary>
	Item EmptyItem()
	{
		return new Item(0, 0, 0, 0, 0, new int[3], new int[3]);
	}
	/// <summary>
	/// Tiers run 0 to 3 (the iBack0-iBack3 backs), each equally likely.
	/// </summary>
	int GetRandomTier()
	{
		return UnityEngine.Random.Range(0, 4);
	}
	/// <summary>
	/// The first of the 45 inventory slots holding id, or -1 when none does.
	/// </summary>
	int ItemExistsSlot(int id)
	{
		for (int i = 0; i < 45; i++) {
			if (inventory[i].id == id) {
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// A new character starts with the first sword and the Recruit helm and armour equipped.
	/// </summary>
	void StartingGear()
	{
		inventory[36] = new Item(300, 1, 0, 0, 0, new int[3], new int[3]);
		inventory[38] = new Item(700, 1, 0, 0, 0, new int[3], new int[3]);
		inventory[39] = new Item(800, 1, 0, 0, 0, new int[3], new int[3]);
	}

	// START OF A RUN
	/// <summary>
	/// A run starts as Retry sets one up, without erasing the character: its keys are read back,
	/// the bars filled and the regeneration started; once this peer's player is there, it stands
	/// aboard the ship as Teleport(99) puts it, and its droids and appearance are set up.
	/// </summary>
	IEnumerator Start()
	{
		dead = false;
		RefreshAudio();
		holdingItem = EmptyItem();
		InitializeVariables();
		InitializeStorage();
		InitializeGatherStorage();
		// The starting gear goes to a character once, as LoadGame records under "starting".
		startingGear = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "starting");
		InitializeInventory();
		InitializeMods();
		InitializeCraft();
		InitializePlanets();
		InitializeStats();
		StartCoroutine(ReplenishHP());
		StartCoroutine(ReplenishMana());
		UpdateEnergy();
		StartCoroutine(ReplenishEnergy());
		droidCount = GetActiveDroidCount();
		hp = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "hp") == 0 ? maxhp : PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "hp");
		mana = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "mana");
		portalLevel = PreviewLabs.PlayerPrefs.GetInt("portalLevel" + Menuu.curChar);
		while (!MenuScript.playerAppearance) {
			yield return null;
		}
		inShip = true;
		spawnPos = MenuScript.player.transform.position;
		txtBuild.SetActive(Network.isServer);
		InitializeDroids();
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[]{equippedIDs, 0, dead});
		UpdateHP();
		UpdateMana();
	}
	/// <summary>
	/// Puts the run's own values back to their start and reads the three quests back from the
	/// keys SaveGame writes; empty quest slots get new quests.
	/// </summary>
	void InitializeVariables()
	{
		burn = 0;
		frost = 0;
		hivemindCounter = 0;
		score = 0;
		cheatstring = string.Empty;
		curStoragePage = 0;
		curRecipePage = 0;
		questsCompleted = PreviewLabs.PlayerPrefs.GetInt("qCompleted");
		for (int i = 0; i < 3; i++) {
			quest[i] = new Quest(PreviewLabs.PlayerPrefs.GetInt(i + "qType"), PreviewLabs.PlayerPrefs.GetInt(i + "qNumberOf"),
				PreviewLabs.PlayerPrefs.GetInt(i + "qThingID"), PreviewLabs.PlayerPrefs.GetInt(i + "qChallenge"),
				PreviewLabs.PlayerPrefs.GetInt(i + "qTier"), PreviewLabs.PlayerPrefs.GetInt(i + "qNumberOf2"),
				PreviewLabs.PlayerPrefs.GetInt(i + "qRewardID"), PreviewLabs.PlayerPrefs.GetInt(i + "qRewardQ"));
			inventoryQuest[i] = new Item(quest[i].rewardID, quest[i].rewardQ, 0, 0, 0, new int[3], new int[3]);
		}
		RefreshQuests();
	}
	/// <summary>
	/// Reads the 20 portals back. Only the ticket planets (8, 11, 12, 13) count their uses; any
	/// other portal still at 0 has never been saved and is unlimited (-1).
	/// </summary>
	void InitializePlanets()
	{
		for (int i = 0; i < 20; i++) {
			portalUses[i] = PreviewLabs.PlayerPrefs.GetInt("portalUses" + i);
			planetRelics[i] = PreviewLabs.PlayerPrefs.GetInt("planetRelics" + i);
			if (portalUses[i] == 0 && i != 8 && i != 11 && i != 12 && i != 13) {
				portalUses[i] = -1;
			}
		}
	}
	/// <summary>
	/// Level from the saved exp, gear stats from the equipped slots (the same sums PlaceItem adds),
	/// then the mods and the maxima that Retry and the Replenish loops read.
	/// </summary>
	void InitializeStats()
	{
		playerExp = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar + "exp");
		playerLevel = GetPlayerLevel();
		for (int i = 0; i < 6; i++) {
			GEARSTAT[i] = 0;
		}
		for (int slot = 36; slot < 45; slot++) {
			if (inventory[slot].id != 0) {
				int[] gearStats = GetGearBaseStats(inventory[slot].id);
				int level = GetItemLevel(inventory[slot].exp);
				for (int i = 0; i < 6; i++) {
					if (gearStats[i] > 0) {
						GEARSTAT[i] += (inventory[slot].tier * 3) + (gearStats[i] * level);
					}
					for (int n = 0; n < 3; n++) {
						if (inventory[slot].aspect[n] - 200 == i + 1) {
							GEARSTAT[i] += inventory[slot].aspectLvl[n];
						}
					}
				}
			}
		}
		RefreshMODS();
		UpdateHP();
		UpdateMana();
	}
	/// <summary>
	/// Shared world state goes back to its start: challenge, the cadet bonus, combat/instance/town
	/// flags, teleporters and the spawner's biome and NPC gift counters.
	/// </summary>
	void ResetStatics()
	{
		challengeLevel = 0;
		cadetValue = 0;
		combatMode = false;
		inInstance = false;
		isTown = false;
		for (int i = 0; i < 10; i++) {
			teleporter[i] = 0;
		}
		SpawnerScript.curBiome = 0;
		SpawnerScript.bolgon = 0;
		SpawnerScript.gromwell = 0;
		SpawnerScript.perceval = 0;
		SpawnerScript.ringabolt = 0;
		SpawnerScript.seizer = 0;
		SpawnerScript.wallace = 0;
		SpawnerScript.winston = 0;
		RefreshChallengeButton();
	}
	IEnumerator ReplenishHP()
	{
		while (true) {
			yield return new WaitForSeconds(5f);
			if (!dead && hp < maxhp) {
				hp++;
				UpdateHP();
			}
		}
	}
	IEnumerator ReplenishMana()
	{
		while (true) {
			yield return new WaitForSeconds(2f);
			if (!dead && mana < maxmana) {
				mana++;
				UpdateMana();
			}
		}
	}
	IEnumerator ReplenishEnergy()
	{
		while (true) {
			yield return new WaitForSeconds(1f);
			if (!dead && energy < maxenergy) {
				energy++;
				UpdateEnergy();
			}
		}
	}

	// EXP AND ALLEGIANCE
	/// <summary>
	/// Sent by the exp orbs and quest payouts. A level gained raises the maxima at once.
	/// </summary>
	void AddExp(int exp)
	{
		playerExp += exp;
		int lvl = GetPlayerLevel();
		if (lvl > playerLevel) {
			playerLevel = lvl;
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10f);
			UpdateHP();
			UpdateMana();
			UpdateEnergy();
		}
		if (inventoryOpen) {
			StartCoroutine(RefreshExpBar());
		}
	}
	/// <summary>
	/// The curve of GetItemLevel without its level-10 cap: over 100 exp is level 2, and each next
	/// level needs 75 + cnt*100 more than the last.
	/// </summary>
	int GetPlayerLevel()
	{
		int lvl = 1;
		int need = 100;
		int rest = playerExp;
		for (int cnt = 1; rest > need; cnt++) {
			rest -= need;
			need += 75 + (cnt * 100);
			lvl++;
		}
		return lvl;
	}
	/// <summary>
	/// GameScript holds no exp-bar object; the level is drawn on the class label by RefreshStats.
	/// </summary>
	IEnumerator RefreshExpBar()
	{
		RefreshStats();
		yield return null;
	}
	/// <summary>
	/// Runs after every allegiance quest step: saves it and redraws the allegiance label.
	/// </summary>
	void LevelUpAllegiance()
	{
		PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + "aq", allegianceQuest);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/questC"), Menuu.soundLevel/10f);
		RefreshStats();
	}
	/// <summary>
	/// Objectives finished on the last trip count into the character stat when leaving for a biome.
	/// </summary>
	void CheckObjectives()
	{
		Menuu.characterStat[3] += objectivesComplete;
		objectivesComplete = 0;
	}
	/// <summary>
	/// Each melee hit adds one to the bonus the next gear chalice pays out.
	/// </summary>
	public void acube()
	{
		cadetValue++;
	}
	/// <summary>
	/// A relic found counts for the biome it lies in and is saved at once.
	/// </summary>
	public void Relic()
	{
		planetRelics[SpawnerScript.curBiome]++;
		PreviewLabs.PlayerPrefs.SetInt("planetRelics" + SpawnerScript.curBiome, planetRelics[SpawnerScript.curBiome]);
	}

	// GEAR, CHIPS AND DROIDS
	/// <summary>
	/// MODS[k] is the summed level of aspect 200+k over the equipped gear (slots 36-41), so
	/// MODS[11] is CritRate and MODS[10] ProjectileRange.
	/// </summary>
	void RefreshMODS()
	{
		for (int i = 0; i < 25; i++) {
			MODS[i] = 0;
		}
		for (int slot = 36; slot < 42; slot++) {
			for (int n = 0; n < 3; n++) {
				int a = inventory[slot].aspect[n];
				if (a > 200 && a < 225) {
					MODS[a - 200] += inventory[slot].aspectLvl[n];
				}
			}
		}
	}
	/// <summary>
	/// The six chips in slots 0-5 are the skill bar.
	/// </summary>
	void RefreshCombatBar()
	{
		for (int i = 0; i < 6; i++) {
			combatChipObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + combatChips[i]);
		}
	}
	/// <summary>
	/// After a chip moves in the menu: the bar, and the stats the stat chips change.
	/// </summary>
	void RefreshCombatChipMenu()
	{
		RefreshCombatBar();
		RefreshStats();
	}
	/// <summary>
	/// Droids sitting in the droid slots 42-44.
	/// </summary>
	int GetActiveDroidCount()
	{
		int count = 0;
		for (int i = 42; i < 45; i++) {
			if (inventory[i].id >= 1000 && inventory[i].id < 2000) {
				count++;
			}
		}
		return count;
	}
	/// <summary>
	/// Credits to raise a ship droid to level lvl (2-5), priced like a storage level: lvl*2500.
	/// </summary>
	int GetDroidCost(int lvl)
	{
		return lvl * 2500;
	}

	// CHALLENGE, PLANETS AND PORTAL
	void ChallengeUp()
	{
		if (challengeLevel < 3) {
			int cost = GetChallengeCost(challengeLevel);
			if (GetCredits() >= cost) {
				RemoveCredits(cost);
				ChallengeUp2();
			} else {
				Error(3);
			}
		}
	}
	/// <summary>
	/// Writes the labels ChallengeUp2 writes, for the current level.
	/// </summary>
	void RefreshChallengeButton()
	{
		if (challengeLevel == 3) {
			txtChallengeLevel[0].text = "Challenge Lv.MAX";
			txtChallengeCost[0].text = "";
		} else {
			txtChallengeLevel[0].text = "Challenge Lv." + (challengeLevel+1);
			txtChallengeCost[0].text = ""+GetChallengeCost(challengeLevel);
		}
		txtChallengeLevel[1].text = txtChallengeLevel[0].text;
		txtChallengeCost[1].text = txtChallengeCost[0].text;
	}
	/// <summary>
	/// Runs on the server: sets where the portal leads and at which challenge, and tells the other
	/// peers as OnPlayerConnected tells a newcomer.
	/// </summary>
	[RPC] void ChangePortal(int planet, int challenge)
	{
		ChangePortal2(planet, challenge);
		GetComponent<NetworkView>().RPC("ChangePortal2", RPCMode.Others, planet, challenge);
	}
	[RPC] void ChangePortal2(int biome, int challenge)
	{
		nextBiome = biome;
		challengeLevel = challenge;
		RefreshChallengeButton();
	}
	/// <summary>
	/// Shows the planet menu with the chosen planet's name, hostility and remaining uses.
	/// </summary>
	public void Planets()
	{
		menuPlanets.SetActive(true);
		inventoryMain.SetActive(true);
		inventoryOpen = true;
		txtPlanetName[0].text = GetPlanetName(curPlanet);
		txtPlanetName[1].text = txtPlanetName[0].text;
		txtHostile[0].text = "Hostile Lv." + GetPlanetHostile(curPlanet);
		txtHostile[1].text = txtHostile[0].text;
		if (portalUses[curPlanet] == -1) {
			txtPortalUses[0].text = "Portal Uses: Infinite";
		} else {
			txtPortalUses[0].text = "Portal Uses: " + portalUses[curPlanet];
		}
		txtPortalUses[1].text = txtPortalUses[0].text;
		RefreshChallengeButton();
	}
	/// <summary>
	/// The four planets the portal tickets name; the others by number.
	/// </summary>
	string GetPlanetName(int a)
	{
		string s = "Planet " + a;
		switch (a) {
		case 8:
			s = "Mech City";
			break;
		case 11:
			s = "Old Earth";
			break;
		case 12:
			s = "Forbidden Arena";
			break;
		case 13:
			s = "The Cathedral";
			break;
		}
		return s;
	}
	/// <summary>
	/// Planets grow more hostile with their number, counting from one.
	/// </summary>
	int GetPlanetHostile(int a)
	{
		return a + 1;
	}
	/// <summary>
	/// An unlocked arena boss (arenaUnlocked) sets the portal to its arena, biome 50 + a, the way
	/// PlanetTele sets a planet.
	/// </summary>
	void SelectArenaBoss(int a)
	{
		if (arenaUnlocked[a] == 1) {
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/confirm"), Menuu.soundLevel/10f);
			if (Network.isServer) {
				ChangePortal(50 + a, challengeLevel);
			} else {
				GetComponent<NetworkView>().RPC("ChangePortal", RPCMode.Server, 50 + a, challengeLevel);
			}
		}
	}

	// QUESTS
	/// <summary>
	/// Every finished slot (type 0) gets a new delivery quest: 5, 10, 15 or 20 of one gathered
	/// material (ids 1-6, 11-16, 21-26, 31-36), paid in credits at the material's worth.
	/// </summary>
	void RefreshQuests()
	{
		for (int i = 0; i < 3; i++) {
			if (quest[i].type == 0) {
				int thing = UnityEngine.Random.Range(0, 4) * 10 + UnityEngine.Random.Range(1, 7);
				int amount = UnityEngine.Random.Range(1, 5) * 5;
				quest[i] = new Quest(1, amount, thing, challengeLevel, GetRandomTier(), 0, 52, amount * GetItemWorth(thing));
				inventoryQuest[i] = new Item(52, quest[i].rewardQ, 0, 0, 0, new int[3], new int[3]);
			}
		}
		RefreshQuestProgress();
	}
	/// <summary>
	/// Each quest shows the material it asks for, and its slot the reward waiting in it.
	/// </summary>
	void RefreshQuestProgress()
	{
		for (int i = 0; i < 3; i++) {
			questObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + quest[i].thingID);
			inventoryQuestIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventoryQuest[i].id);
		}
	}
	/// <summary>
	/// The bShuffle button trades the three quests for new ones.
	/// </summary>
	void Shuffle()
	{
		for (int i = 0; i < 3; i++) {
			quest[i].type = 0;
		}
		RefreshQuests();
	}

	// RECIPE BOOK
	void RefreshRecipe()
	{
		RefreshRecipeUnlock();
	}
	void RecipeUp()
	{
		if (curRecipePage > 0) {
			curRecipePage--;
			RefreshRecipe();
		}
	}
	/// <summary>
	/// Alchemy has 2 pages, the forges 6.
	/// </summary>
	void RecipeDown()
	{
		int last = (craftType == 1) ? 1 : 5;
		if (curRecipePage < last) {
			curRecipePage++;
			RefreshRecipe();
		}
	}
	/// <summary>
	/// The item a recipe slot makes. Forge slots turn into a recipeUnlocked0 row and column as in
	/// GetRecipeUnlocked0, and the row into its id band as CheckRecipeStatus counts them. Alchemy
	/// slots follow GetAlchemyIndex; q 1 or 4 tells its two recipes for one potion apart.
	/// </summary>
	Item GetRecipeItem(int p, int n)
	{
		if (craftType == 1) {
			int[,] ids = { {60, 60, 65, 65, 70, 70, 61, 61, 66, 66, 71, 71}, {62, 62, 67, 67, 72, 72, 63, 64, 68, 69, 73, 74} };
			int q = (n % 2 == 1 && (p == 0 || n < 6)) ? 4 : 1;
			return new Item(ids[p, n], q, 0, 0, 0, new int[3], new int[3]);
		}
		int[] rowBase = {300, 350, 400, 450, 500, 550, 600, 700, 800, 1000};
		int row = p + 3;
		if (p < 4) {
			row = (n > 5) ? new int[]{1, 3, 5, 9}[p] : new int[]{0, 2, 4, 6}[p];
			if (n > 5) {
				n -= 6;
			}
		}
		return new Item(rowBase[row] + n, 1, 0, 0, 0, new int[3], new int[3]);
	}
	/// <summary>
	/// Crafts an unlocked recipe straight from the bag into the hand. Sets of three held
	/// ingredients are tried in the craft slots with the station's own recipe table until one makes
	/// the item; one of each is used. Without them the player sees Error(6).
	/// </summary>
	IEnumerator QuickCraft(int id, int q)
	{
		int lo = (craftType == 0) ? 101 : 11;
		int hi = (craftType == 0) ? 137 : 37;
		List<int> held = new List<int>();
		for (int i = lo; i < hi; i++) {
			if (ItemExistsSlot(i) != -1) {
				held.Add(i);
			}
		}
		Item[] keep = {craft[0], craft[1], craft[2]};
		Item made = EmptyItem();
		int[] use = null;
		foreach (int a in held) {
			foreach (int b in held) {
				foreach (int c in held) {
					if (use == null && a != b && b != c && a != c) {
						craft[0] = new Item(a, 1, 0, 0, 0, new int[3], new int[3]);
						craft[1] = new Item(b, 1, 0, 0, 0, new int[3], new int[3]);
						craft[2] = new Item(c, 1, 0, 0, 0, new int[3], new int[3]);
						made = (craftType == 0) ? GetGearCrafted() : GetAlchemyCrafted();
						if (made.id == id && (craftType == 0 || (made.q > 3) == (q > 3))) {
							use = new int[]{a, b, c};
						}
					}
				}
			}
		}
		craft[0] = keep[0];
		craft[1] = keep[1];
		craft[2] = keep[2];
		if (use == null) {
			Error(6);
			yield break;
		}
		foreach (int a in use) {
			int slot = ItemExistsSlot(a);
			inventory[slot].q--;
			RefreshSlot(slot);
		}
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/create"), Menuu.soundLevel/10f);
		if (holdingItem.id == made.id) {
			holdingItem.q += made.q;
		} else {
			holdingItem = made;
		}
		RefreshHoldingSlot();
		yield return null;
	}

	// PAUSE MENU
	/// <summary>
	/// Same as ChangeSound, for the music level, told to the music box.
	/// </summary>
	void ChangeMusic(int dir)
	{
		if (dir == 0) {
			if (Menuu.musicLevel > 0) {
				Menuu.musicLevel-=1;
			} else {
				Menuu.musicLevel = 10;
			}
		} else if (Menuu.musicLevel < 10) {
			Menuu.musicLevel+=1;
		} else {
			Menuu.musicLevel = 0;
		}
		PreviewLabs.PlayerPrefs.SetInt ("musicLevel", (int)Menuu.musicLevel);
		PreviewLabs.PlayerPrefs.SetInt ("soundLevel", (int)Menuu.soundLevel);
		musicbox.SendMessage ("UpdateVolume");
		RefreshAudio ();
	}
	void Fullscreen()
	{
		Screen.fullScreen = !Screen.fullScreen;
	}

	// HOVER
	/// <summary>
	/// Shows hoverItem with text on its TextMesh. It is activated first, as an inactive object's
	/// components are not found.
	/// </summary>
	void ShowHover(string text)
	{
		hoverItem.SetActive(true);
		hoverItem.GetComponentInChildren<TextMesh>().text = text;
	}
	/// <summary>
	/// Name and description; gear (300-1999) adds its level, tier and three aspects.
	/// </summary>
	void ShowHoverItem(Item it)
	{
		if (it.id == 0) {
			hoverItem.SetActive(false);
			return;
		}
		string s = GetItemName(it.id) + "\n" + GetItemDesc(it.id);
		if (it.id >= 300 && it.id < 2000) {
			s += "\nLv." + GetItemLevel(it.exp) + "  Tier " + it.tier;
			for (int n = 0; n < 3; n++) {
				s += "\n" + GetGearAspect(it.aspect[n] - 200);
				if (it.aspectLvl[n] > 0) {
					s += it.aspectLvl[n];
				}
			}
		}
		ShowHover(s);
	}
	void HoverItem(int slot)
	{
		ShowHoverItem(inventory[slot]);
	}
	void HoverItemStorage(int slot)
	{
		ShowHoverItem(storage[slot + (curStoragePage * 30)]);
	}
	void HoverItemCraft(int slot)
	{
		ShowHoverItem(craft[slot]);
	}
	void HoverItemMod(int slot)
	{
		ShowHoverItem(modSlot[slot]);
	}
	void HoverItemGather(int slot)
	{
		ShowHoverItem(gatherStorage[slot]);
	}
	void HoverItemQuest(int slot)
	{
		Quest qu = quest[slot];
		if (qu.type == 0) {
			hoverItem.SetActive(false);
		} else {
			ShowHover("Bring " + qu.numberOf + " " + GetItemName(qu.thingID) + "\n" + qu.numberOf2 + "/" + qu.numberOf
				+ "\nReward: " + qu.rewardQ + " " + GetItemName(qu.rewardID));
		}
	}
	/// <summary>
	/// The stat tags are named by the tables' ids, 1 (VIT) to 6 (FTH).
	/// </summary>
	void HoverStat(int a)
	{
		ShowHover(GetStatInfo(a) + " (" + GetStatName(a) + ")\n" + GetStatInfo2(a));
	}
	void HoverDroid(int a)
	{
		if (shipDroid[a] < 5) {
			ShowHover("Ship Droid Lv." + shipDroid[a] + "\nUpgrade: " + GetDroidCost(shipDroid[a]+1) + " Credits");
		} else {
			ShowHover("Ship Droid Lv." + shipDroid[a] + "\nMax Lvl");
		}
	}
	void HoverCombatChip(int slot)
	{
		int id = combatChips[slot];
		if (id == 0) {
			hoverItem.SetActive(false);
		} else if (GetChipCost(id) > 0) {
			ShowHover(GetChipName(id) + "\n" + GetChipDesc(id) + "\nMana: " + GetChipCost(id));
		} else {
			ShowHover(GetChipName(id) + "\n" + GetChipDesc(id));
		}
	}
	/// <summary>
	/// Only unlocked forge and alchemy recipes show what they make.
	/// </summary>
	void HoverRecipeSelect(int slot)
	{
		if ((craftType == 0 && GetRecipeUnlocked0(curRecipePage, slot) == 1) || (craftType == 1 && recipeUnlocked1[curRecipePage, slot] == 1)) {
			ShowHoverItem(GetRecipeItem(curRecipePage, slot));
		} else {
			hoverItem.SetActive(false);
		}
	}
	void HoverPlanet(int a)
	{
		string uses = (portalUses[a] == -1) ? "Infinite" : "" + portalUses[a];
		ShowHover(GetPlanetName(a) + "\nHostile Lv." + GetPlanetHostile(a) + "\nPortal Uses: " + uses + "\nRelics: " + planetRelics[a]);
	}
	void HoverDifficulty()
	{
		ShowHover("Challenge Lv." + challengeLevel + "/3");
	}
}
