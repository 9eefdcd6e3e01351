/*
 * Runs the death screen and what follows it: scoring the dead character, revealing its stats,
 * chest rewards, the networked vote between retrying and leaving, and wiping and re-creating the
 * character's save, plus storage upgrades and crafting-slot checks. The MenuDeath RPC computes and
 * shows the score, starts CalculateChests, and starts the staged MenuDeath2 reveal. Each player
 * then picks Clone or MainMenu, which counts a ready vote on the server. CheckToProceed on the
 * server waits until every player is ready, then either reloads the level or sends MenuFinal to
 * everyone. Retry erases the current slot with EraseCharacter, writes a blank one with
 * SaveCharacter, and re-initialises the game. Saved data goes through PreviewLabs.PlayerPrefs
 * keys, most of them prefixed with the character slot number.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public partial class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Cost grows linearly with the current level, at a steeper rate from level 6 up. For example,
	/// level 5 costs 5*2500 = 12500, level 6 costs 6*4500 = 27000, and level 0 costs nothing.
	/// </summary>
	int GetStorageUpgradeCost(int a){
		int cost = 0;
		if (a < 6) {
			cost = a*2500;
		} else {
			cost = a*4500;
		}
		
		
		return cost;
	}
	
	void UpgradeStorage(){
		// Level 11 is the cap. At 11 the call does nothing and shows no error.
		if (storageLevel < 11) {
			int cost = GetStorageUpgradeCost(storageLevel);
			// Credits are checked before they are removed. A shortfall shows Error(3), "Not enough
			// Credits!", and changes nothing.
			if (GetCredits() >= cost) {
				RemoveCredits(cost);
				storageLevel++;
				// This key has no character-slot prefix, unlike the keys EraseCharacter clears.
				PreviewLabs.PlayerPrefs.SetInt("storageLevel",storageLevel);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/chesthit2"), Menuu.soundLevel/10);
				Camera.main.GetComponent<Animation>().Play("craft");
				// Hides the buttons up to and including the new level and shows the rest, so
				// storageButton needs at least 12 entries. After reaching level 3, buttons 0–3 are
				// hidden and 4–11 are shown.
				for (int i = 0;i<12;i++) {
					if (i <= storageLevel) {
						storageButton[i].GetComponent<Renderer>().enabled = false;
					} else {
						storageButton[i].GetComponent<Renderer>().enabled = true;
					}
				}
				// newCost is the price of the next upgrade. At level 11 "Max Lvl" is shown
				// instead.
				int newCost = GetStorageUpgradeCost(storageLevel);
				if (storageLevel == 11) {
					txtStorageCost[0].text = "Max Lvl";
					txtStorageCost[1].text = "Max Lvl";
				} else {
					txtStorageCost[0].text = string.Empty + newCost;
					txtStorageCost[1].text = string.Empty + newCost;
				}
				
			} else {
				Error(3);
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Called after the local player votes: it hides both choice buttons and shows the waiting
	/// text.
	/// </summary>
	void SelectedOption(){
		bClone.SetActive(false);
		bMainMenu.SetActive(false);
		txtWaiting.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Maps indices 0–4 to allegiance names. Any other value returns an empty string.
	/// </summary>
	string GetAllegianceName(int i){
		string a = string.Empty;
		switch (i){
		case 0: a = "Galactic Cadet";
			break;
		case 1:  a = "Starlight Rebel";
			break;
		case 2: a = "Faust's Apostle"; 
			break;
		case 3: a = "Enigma Agent";
			break;
		case 4 : a = "Junkbelt Mercenary";
			break;
		}
		return a;
	}
	
	public void EscapeCathedral() {
		StartCoroutine(EC());
	}
	
	/// <summary>
	/// Both conditions are checked before the wait, not after it. If they do not match, the
	/// coroutine ends at once; if they do, the quest moves from step 6 to 7 after 2 seconds.
	/// </summary>
	IEnumerator EC(){
		if (Menuu.curAllegiance == 2 && allegianceQuest == 6) {
			yield return new WaitForSeconds (2f);
			allegianceQuest = 7;
			LevelUpAllegiance();
		}
	}
	
	public void EscapeDestroyer() {
		StartCoroutine(ED());
	}
	
	/// <summary>
	/// Same pattern as EC: allegiance 0 at quest step 4 moves to step 5 after 2.5 seconds.
	/// </summary>
	IEnumerator ED(){
		if (Menuu.curAllegiance == 0 && allegianceQuest == 4) {
			yield return new WaitForSeconds (2.5f);
			allegianceQuest = 5;
			LevelUpAllegiance();
		}
	}
	
	IEnumerator CheckToProceed() {
		while (true) {
			// Network.connections lists only the clients, so the +1 counts the host. With 2
			// clients, 3 ready votes are needed. The check repeats every 0.5 s until it passes.
			if (readyPlayers >= (Network.connections.Length+1)) {
				// Only the host's selectedOption decides the outcome. Clients send a bare
				// AddReady, so their choice counts only as a vote.
				if (selectedOption == 0) {
					retrying  =  true;
					nextBiome = 99;
					MenuScript.player.GetComponent<NetworkView>().RPC("ReloadLevel", RPCMode.All,new object[]{});
				} else {
					GetComponent<NetworkView>().RPC("MenuFinal", RPCMode.All,new object[]{});
				}
				break;
			} else {
				yield return new WaitForSeconds(0.5f);
			}
		}
	}
	
	void SelectChest(int a) {
		// selectingChest blocks overlapping selections. It is cleared at once for plain hits and
		// score payouts, or at the end of UnlockedMenu for unlocks.
		if (!selectingChest) {
			selectingChest = true;
			chestHit[a]++;
			// A chest opens on its third hit. The first two hits only play a sound.
			if (chestHit[a] > 2) {
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/chesthit2"), Menuu.soundLevel/10);
				chestHit[a] = 0;
				// A loot value of 9999 is paid out as score instead of an unlock.
				if (CHESTLOOT[a,depth[a]] != 9999) {
					StartCoroutine(UnlockedMenu(CHESTLOOT[a,depth[a]]));
				} else {
					GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/create"), Menuu.soundLevel/10);
					GameObject mn = (GameObject)Instantiate(Resources.Load("txtScore"), new Vector3(8.2f,2.3f,-3.8f), Quaternion.identity);
					// The int overload of Random.Range excludes its upper bound, so the payout is
					// 100–999.
					int score = UnityEngine.Random.Range(100,1000);
					mn.SendMessage("Init", score);
					this.score += score;
					txtScore[0].text = "Score: "+this.score;
					txtScore[1].text = txtScore[0].text;
					selectingChest = false;
				}
				// The id has already been passed by value to UnlockedMenu, so zeroing the slot and
				// moving to the next depth here does not change the reward being shown.
				CHESTLOOT[a,depth[a]] = 0;
				depth[a]++;
				RefreshChests();
			} else {
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/chesthit"), Menuu.soundLevel/10);
				selectingChest = false;
			}
		}
	}
	
	/// <summary>
	/// The hundreds digit picks the kind of unlock and the remainder is the index: under 100
	/// unlocks a race, 100s and 200s add a race variant, 300s a uniform, 400s an augment. For
	/// example, id 215 means race 15: its unlock count is incremented and the material
	/// "r/r15v{count-1}" is loaded. Ids of 500 or more skip the text and material but still open
	/// the menu.
	/// </summary>
	IEnumerator UnlockedMenu(int id) {
		if (id < 100) {
			// A base race unlock sets the count to 1. The variant branches increment it, so the
			// variant material index is the new count minus one.
			Menuu.unlockedRace[id] = 1;
			PreviewLabs.PlayerPrefs.SetInt("uR"+id, 1);
			txtUnlockedType[0].text = "NEW RACE UNLOCKED";
			txtUnlockedName[0].text = string.Empty+GetRaceName(id);
			unlockedObj.GetComponent<Renderer>().material = (Material)Resources.Load("r/r"+id+"v0");
			unlockedObj.transform.localPosition = new Vector3(0,0.1267f,0.013f);
		} else if (id < 200) {
			id-=100;
			Menuu.unlockedRace[id]++;
			PreviewLabs.PlayerPrefs.SetInt("uR"+id, Menuu.unlockedRace[id]);
			txtUnlockedType[0].text = "NEW VARIANT UNLOCKED";
			txtUnlockedName[0].text = string.Empty+GetRaceName(id)+" #2";
			unlockedObj.GetComponent<Renderer>().material = (Material)Resources.Load("r/r"+id+"v"+(Menuu.unlockedRace[id]-1));
			unlockedObj.transform.localPosition = new Vector3(0,0.1267f,0.013f);
		} else if (id < 300) {
			id-=200;
			Menuu.unlockedRace[id]++;
			PreviewLabs.PlayerPrefs.SetInt("uR"+id, Menuu.unlockedRace[id]);
			txtUnlockedType[0].text = "NEW VARIANT UNLOCKED";
			txtUnlockedName[0].text = string.Empty+GetRaceName(id)+" #3";
			unlockedObj.GetComponent<Renderer>().material = (Material)Resources.Load("r/r"+id+"v"+(Menuu.unlockedRace[id]-1));
			unlockedObj.transform.localPosition = new Vector3(0,0.1267f,0.013f);
		} else if (id < 400) {
			id-=300;
			Menuu.unlockedUniform[id]++;
			PreviewLabs.PlayerPrefs.SetInt("uU"+id, Menuu.unlockedUniform[id]);
			txtUnlockedType[0].text = "NEW UNIFORM UNLOCKED";
			txtUnlockedName[0].text = string.Empty+GetUniformName(id);
			unlockedObj.GetComponent<Renderer>().material = (Material)Resources.Load("b/b"+id);
			unlockedObj.transform.localPosition = new Vector3(0.052f,0.013f,0.013f);
		} else if (id < 500) {
			id-=400;
			Menuu.unlockedAugment[id]++;
			PreviewLabs.PlayerPrefs.SetInt("uA"+id, Menuu.unlockedAugment[id]);
			txtUnlockedType[0].text = "NEW AUGMENT UNLOCKED";
			txtUnlockedName[0].text = string.Empty+GetAugmentName(id);
			unlockedObj.GetComponent<Renderer>().material = (Material)Resources.Load("aug/aug"+id);
			unlockedObj.transform.localPosition = new Vector3(0,0.1267f,0.013f);
		}
		lockbox.GetComponent<Animation>()["i"].speed = 2.5f;
		unlockedIcon.SetActive(false);
		unlockedParticles.SetActive(false);
		menuUnlocked.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/unlocked"), Menuu.soundLevel/10);
		// After 0.4 s the explosion spawns at the camera's x and y at z 0. The texts are copied to
		// the second label, the icon and particles appear, and only then is chest selection
		// released.
		yield return new WaitForSeconds(0.4f);
		Instantiate(explode, new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,0), Quaternion.identity);
		txtUnlockedType[1].text = txtUnlockedType[0].text;
		txtUnlockedName[1].text = txtUnlockedName[0].text;
		unlockedIcon.SetActive(true);
		unlockedParticles.SetActive(true);
		selectingChest = false;
	}

	[RPC] public void Retry() {
		print ("Retry()");
		poison = 0;
		// The order matters. The slot is wiped first, SaveGame(1) and SaveCharacter then write a
		// fresh blank character, and the quest step is reset to 1 afterwards.
		EraseCharacter(Menuu.curChar);
		for(int i =0;i<38;i++){
			combatChips[i] = 0;
		}
		SaveGame(1);
		SaveCharacter(Menuu.curChar);
		allegianceQuest = 1;
		 PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"aq",1);
		dead = false;
		curPlanet = 0;
		curPlanetTrue = 0;
		inventoryBar.SetActive(true);
		retrying = false;
		deathCounter = 0;
		menuDeath.SetActive(false);
		readyPlayers  =  0;
		Camera.main.SendMessage("DeathCamera0");
		// Only the server resets the shared statics.
		if (Network.isServer) {
			ResetStatics();
		}
		Time.timeScale = 1;
		Network.minimumAllocatableViewIDs  =  500;
		savingGame = false;
		dead = false;
		Menuu.musicLevel = PreviewLabs.PlayerPrefs.GetInt("musicLevel");
		Menuu.soundLevel = PreviewLabs.PlayerPrefs.GetInt("soundLevel");
		RefreshAudio();
		objectivesComplete = 0;
		// EraseCharacter set playerLevel to 0, so a retried character starts at level 1.
		if (playerLevel == 0) {
			playerLevel = 1;
		}
		districtLevel = 0;
		isTown = false;
		holdingItem = EmptyItem();
		InitializeVariables();
		InitializeStorage();
		InitializeGatherStorage();
		InitializeInventory();
		InitializeMods();
		InitializeCraft();
		InitializePlanets();
		for (int i = 0;i<10;i++) {
			teleporter[i] = 0;
		}
		InitializeStats();
		PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"starting",0);
		startingGear = 0;
		StartCoroutine(ReplenishHP());
		StartCoroutine(ReplenishMana());
		UpdateEnergy();
		StartCoroutine(ReplenishEnergy());
		droidCount = GetActiveDroidCount();
		// A stored hp of 0, which EraseCharacter writes, means the character starts at full
		// health.
		if (PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar+"hp") == 0) {
			hp = maxhp;
		} else {
			hp = PreviewLabs.PlayerPrefs.GetInt(Menuu.curChar+"hp");
		}
		energy = maxenergy;
		portalLevel = PreviewLabs.PlayerPrefs.GetInt("portalLevel"+Menuu.curChar);
 		if (Menuu.curName == string.Empty) {Menuu.curName = "Stardrifter";}
 		// AllBuffered makes players who join later also receive this appearance update.
 		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, new object[]{equippedIDs,0,dead});
		// Hides the 11 stat rows that MenuDeath2 revealed.
		for (int i = 0; i < 11; i++) {
			deathStat[i].SetActive(false);
		}
		UpdateDroids();
		UpdateHP();
		Flush();
	}
	
	void SaveCharacter(int a) {
		print ("SaveCharacter()");
		// Keys are the slot number joined directly to the field name. For example, slot 2,
		// inventory item 10, field id gives "210id".
		PreviewLabs.PlayerPrefs.SetString(a+"name", Menuu.curName);
		PreviewLabs.PlayerPrefs.SetInt(a+"exp", 0);
		PreviewLabs.PlayerPrefs.SetInt(a+"isChar",1);
		for (int i = 0;i<45;i++) {
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"id", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"q", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"exp", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"tier", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"corrupted", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"a0", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"a1", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"a2", 0);
		}
		// These writes only set equippedIDs in memory, taking the race, variant, uniform and
		// augment chosen in the menu.
		equippedIDs[4] = Menuu.curRace;
		equippedIDs[5] = Menuu.curVariant;
		equippedIDs[6] = Menuu.curUniform;
		equippedIDs[7] = Menuu.curAugment;
	}
	
	[RPC] void MenuFinal(){
		savingGameMenu.SetActive(true);
		Quit();
	}
	
	/// <summary>
	/// The host records option 0, starts the poll and counts its own vote. A client only sends a
	/// vote to the server.
	/// </summary>
	void Clone(){
		if (Network.isServer) {
			selectedOption  =  0;
			StartCoroutine(CheckToProceed());
			AddReady();
		} else {
			GetComponent<NetworkView>().RPC("AddReady", RPCMode.Server,new object[]{});
		}
	}
	
	[RPC] void AddReady() {
		// The count matters only on the server, where CheckToProceed reads it. Retry resets it to
		// 0.
		readyPlayers+= 1;
	}
	
	/// <summary>
	/// Same flow as Clone, but option 1 leads to MenuFinal on every player.
	/// </summary>
	void MainMenu() {
		if (Network.isServer) {
			selectedOption  =  1;
			StartCoroutine(CheckToProceed());
			AddReady();
		} else {
			GetComponent<NetworkView>().RPC("AddReady", RPCMode.Server,new object[]{});
		}
	}
	
	/// <summary>
	/// Stats 0–10 count 5 points each, except index 1, plus 25 per level. For example, 10 enemies,
	/// 200 EXP and level 3 give (10+200)*5 + 75 = 1125.
	/// </summary>
	int GetScore(){
		int score =  0;
		for (int i = 0;i<11;i++) {
			if (i != 1) {
				score += tempCharacterStat[i] * 5; //CREDITS DON'T COUNT
			}
		}
		int level = GetPlayerLevel();
		score += (level * 25);
		return score;
	}
	
	[RPC] void MenuDeath() {
		// menuDeathing makes repeated MenuDeath calls do nothing.
		if (!menuDeathing) {
			int score = GetScore();
			txtScore[0].text = "Score: "+score;
			txtScore[1].text = txtScore[0].text;
			StartCoroutine(CalculateChests());
			menuDeathing  =  true;
			bClone.SetActive(true);
			bMainMenu.SetActive(true);
			txtWaiting.gameObject.SetActive(false);
			menuTop.transform.position = new Vector3(0,100,200);
			menuLeft.transform.position = new Vector3(-100,0,200);
			menuRight.transform.position = new Vector3(100,0,200);
			txtDeathLevel[0].text = "Level: "+GetPlayerLevel();
			txtDeathLevel[1].text = txtDeathLevel[0].text;
			StartCoroutine(MenuDeath2());
			ResetStatics();
		}
	}
	
	/// <summary>
	/// Reveals the death screen in stages: the death camera, a 2 s pause, the name, age and stat
	/// texts, the sub-menu animations, and then the 11 stat rows 0.05 s apart.
	/// </summary>
	IEnumerator MenuDeath2(){
		Camera.main.SendMessage("DeathCamera");
		yield return new WaitForSeconds(2);
		txtDeathName[0].text = Menuu.curName+" has died.";
		txtDeathName[1].text = txtDeathName[0].text;
		// The cast truncates age to whole minutes.
		int minutes = (int)age;
		txtAge[0].text = "Age: "+minutes+" Minutes.";
		txtAge[1].text = txtAge[0].text;
		menuDeath.SetActive(true);
		for (int i = 0;i<11;i++) {
			txtDeathStat[i].text = string.Empty+tempCharacterStat[i];
			// Each stat has two labels, at i and i+11, so txtDeathStat needs 22 entries.
			txtDeathStat[i+11].text = txtDeathStat[i].text;
		}
		yield return new WaitForSeconds(0.1f);
		for (int i = 0;i<3;i++) {
			menudeathsub[i].GetComponent<Animation>().Stop();
			menudeathsub[i].GetComponent<Animation>().Play();
		}
		yield return new WaitForSeconds(0.1f);
		for (int i = 0;i<11;i++) {
			yield return new WaitForSeconds(0.05f);
			deathStat[i].SetActive(true);
		}
		// Portal uses and relics for 20 entries are saved under keys with no slot prefix.
		for (int i = 0;i<20;i++) {
			PreviewLabs.PlayerPrefs.SetInt("portalUses"+i, portalUses[i]);
			PreviewLabs.PlayerPrefs.SetInt("planetRelics"+i, planetRelics[i]);
		}
	}
	
	/// <summary>
	/// Maps indices 0–10 to stat names. Other values return an empty string.
	/// </summary>
	string GetCharacterStatName(int a){
		string s  =  string.Empty;
		switch (a) {
		case 0: s = "Enemies Defeated";
			break;
		case 1: s = "Credits Collected";
			break;
		case 2: s = "EXP Acquired";
			break;
		case 3: s = "Objectives Complete";
			break;
		case 4: s = "Trees Chopped";
			break;
		case 5: s = "Ores Mined";
			break;
		case 6: s = "Bugspots Harvested";
			break;
		case 7: s = "Damage Taken";
			break;
		case 8: s = "Chests Opened";
			break;
		case 9: s = "Bosses Defeated";
			break;
		case 10: s = "Items Bought";
			break;
		}
		return s;
	}
	
	void EraseCharacter(int a){
		print ("EraseCharacter("+a+")");
		playerLevel = 0;
		playerExp = 0;
		// Age is taken from the lifetime in seconds divided by 60, before the lifetime is zeroed
		// below.
		age = MenuScript.lifetime;
		age/=60;
		allegianceQuest = 1;
		 PreviewLabs.PlayerPrefs.SetInt(a+"aq",1);
		 PreviewLabs.PlayerPrefs.SetString(a+"name", string.Empty);
		PreviewLabs.PlayerPrefs.SetInt(a+"nodmg",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"urugorak",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"mechcity",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"tyrannog",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"molochP",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"caiusP",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"plague",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"exp", 0);
		PreviewLabs.PlayerPrefs.SetInt(a+"isChar",0);
		PreviewLabs.PlayerPrefs.SetInt(a+"starting",0);
		startingGear = 0;
		PreviewLabs.PlayerPrefs.SetInt(a+"hp",0);
		// These keys use Menuu.curChar rather than a. They name the same slot when a equals
		// curChar, which is how Retry calls this method.
		PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"lifetime",0);
		MenuScript.lifetime = 0;
		for (int i = 0; i < 11; i++) {
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"cS"+i,0);
			Menuu.characterStat[i] = 0;
		}
		for (int i = 0; i < 38; i++) {
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"cc"+i,0);
		}
		for (int i = 0; i < 45; i++) {
			inventory[i].id = 0;
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"id", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"q", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"exp", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"tier", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"corrupted", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"a0", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"a1", 0);
			PreviewLabs.PlayerPrefs.SetInt(a+string.Empty+i+"a2", 0);
		}
		for (int i = 0; i < 6; i++) {
			GEARSTAT[i] = 0;
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"pStat"+i,0);
			playerBaseStat[i] = 0;
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"pStat"+i,0);
		}
		print ("Finished Erasing Character");
	}
	
	/// <summary>
	/// Rejects an id only if it is already in one of the first three craft slots.
	/// </summary>
	bool CanPlaceCraft2(int a){
		bool can = true;
		for (int i = 0;i<3;i++) {
			if (craft[i].id == a) {
				can = false;
				Error(4);
				break;
			}
		}
		return can;
	}
	
	/// <summary>
	/// Also requires every occupied slot among the first three to share the new id's last digit.
	/// For example, 123 with 143 passes, while 123 with 124 shows Error(5). Empty slots (id 0) are
	/// skipped.
	/// </summary>
	bool CanPlaceCraft(int a){
		bool can = true;
		for (int i = 0;i<3;i++) {
			if (craft[i].id == a) {
				can = false;
				Error(4); //CAN'T CRAFT DOUBLES
				break;
			} else if (craft[i].id > 0) {
				int hold1 = craft[i].id % 10;
				int hold2 = a % 10;
				if (hold1 != hold2) {
					can = false;
					Error(5);
					break;
				}
			}
		}
		return can;
	}
	
	public void Error(int a){
		string error = string.Empty;
		Vector3 pl = MenuScript.player.transform.position;
		// The popup spawns at loc, which is the cursor's world position at z 0, or the player's
		// position for codes 7–10. Codes with no case get empty text at the cursor.
		Vector3 loc = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y,0);
		switch (a){
		case 0: error = "Cannot place that there!";
			pl = new Vector3(pl.x+10,pl.y+4,0);
			break;
		case 2: error = "Cannot place that there!";
			pl = new Vector3(pl.x-10,pl.y+4,0);
			break;
		case 3: error = "Not enough Credits!";
			pl = new Vector3(pl.x-10,pl.y+4,0);
			break;
		case 4: error = "Cannot place that there!";
			pl = new Vector3(pl.x+10,pl.y+4,0);
			break;
		case 5: error = "Emblems must be the same tier!";
			pl = new Vector3(pl.x+10,pl.y+4,0);
			break;
		case 6: error = "Insufficient Materials!";
			pl = new Vector3(pl.x+10,pl.y+4,0);
			break;
		case 7: error = "Insufficient Credits!";
			loc = pl;
			break;
		case 8: error = "Insufficient World Fragments!";
			loc = pl;
			break;
		case 9: error = "This is not your ship!";
			loc = pl;
			break;
		case 10: error = "Insufficient Scrap Metal!";
			loc = pl;
			break;
		case 11: error = "Cannot have more than one of these!";
			break;
		case 12: error = "Gear must be Lv.10!";
			break;
		default:
			break;	
		}
		GameObject lobj = (GameObject)Instantiate(Resources.Load("txtError"),loc, Quaternion.identity);
		lobj.SendMessage("InitError",error);
	}

	/// <summary>
	/// For each craftType this checks the first three slots and requires slot 3 to be empty. It
	/// then sets canCraft, tells buttonCraft, and works out the result. The preview image is shown
	/// only if RecipeCraftedAlready returns true, and type 3 always hides it. Other craftType
	/// values change nothing.
	/// </summary>
	void CraftCheck(){
		if (craftType == 0) {
			if (craft[0].id > 100 && craft[1].id > 100 && craft[2].id > 100 && craft[3].id == 0) {
				canCraft = true;
				buttonCraft.SendMessage("CanCraft",craftType,SendMessageOptions.DontRequireReceiver);
				geartobecrafted = GetGearCrafted();
				if (RecipeCraftedAlready(geartobecrafted.id,0)){
					previewObj.GetComponent<Renderer>().material = (Material)Resources.Load("i/i"+geartobecrafted.id);
					previewObj.SetActive(true);
				} else {
					previewObj.SetActive(false);
				}
			} else {
				previewObj.SetActive(false);
				canCraft = false;
				buttonCraft.SendMessage("CantCraft",craftType,SendMessageOptions.DontRequireReceiver);
			}
		} else if (craftType == 1) {
			// Alchemy needs all three slots to hold ids from 11 to 39. buttonCraft is messaged
			// only while it is active.
			if (craft[0].id > 10 && craft[0].id < 40 && craft[1].id > 10 && craft[1].id < 40 && craft[2].id > 10 && craft[2].id < 40 && craft[3].id == 0) {
				canCraft = true;
				if (buttonCraft.activeSelf) {
					buttonCraft.SendMessage("CanCraft",craftType,SendMessageOptions.DontRequireReceiver);
				}
				alchemytobecrafted = GetAlchemyCrafted();
				// Alchemy passes the result's q to the recipe check, while the other types pass 0.
				if (RecipeCraftedAlready(alchemytobecrafted.id,alchemytobecrafted.q)){
					previewObj.GetComponent<Renderer>().material = (Material)Resources.Load("i/i"+alchemytobecrafted.id);
					previewObj.SetActive(true);
				} else {
					previewObj.SetActive(false);
				}
			} else {
				previewObj.SetActive(false);
				canCraft = false;
				if (buttonCraft.activeSelf) {
					buttonCraft.SendMessage("CantCraft",craftType,SendMessageOptions.DontRequireReceiver);
				}
			}
		} else if (craftType == 2){
			// && binds tighter than ||, so each line is a full alternative. Slot 0 must fall in
			// one of the listed ranges and slot 2 in 89–91, while slot 1 is not checked.
			if (craft[0].id >= 1000 && craft[0].id < 1006 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 450 && craft[0].id < 456 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 500 && craft[0].id < 506 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 600 && craft[0].id < 606 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 350 && craft[0].id < 362 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 550 && craft[0].id < 562 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 400 && craft[0].id < 412 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
			    craft[0].id >= 300 && craft[0].id < 312 && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0 ||
				(craft[0].id >= 700 && craft[0].id < 900) && craft[2].id >= 89 && craft[2].id < 92 && craft[3].id == 0) {
				canCraft = true;
				buttonCraft.SendMessage("CanCraft",craftType,SendMessageOptions.DontRequireReceiver);
				geartobecrafted = GetUltimateCrafted();
				print ("geartobecrafted "+geartobecrafted.id);
				if (RecipeCraftedAlready(geartobecrafted.id,0)){
					previewObj.GetComponent<Renderer>().material = (Material)Resources.Load("i/i"+geartobecrafted.id);
					previewObj.SetActive(true);
				} else {
					previewObj.SetActive(false);
				}
				
			} else {
				previewObj.SetActive(false);
				canCraft = false;
				buttonCraft.SendMessage("CantCraft",craftType,SendMessageOptions.DontRequireReceiver);
			}
		} else if (craftType == 3) {
			if (craft[0].id > 100 && craft[1].id > 100 && craft[2].id > 100 && craft[3].id == 0) {
				canCraft = true;
				buttonCraft.SendMessage("CanCraft",craftType,SendMessageOptions.DontRequireReceiver);
				geartobecrafted = GetSlotCrafted();
				previewObj.SetActive(false);

			} else {
				previewObj.SetActive(false);
				canCraft = false;
				buttonCraft.SendMessage("CantCraft",craftType,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
