/*
 * Handles the player's damage, death and revival, rolls the loot chests, and sets up, shows and
 * updates the inventory, storage, gatherer and crafting state. TD lowers hp and, if the player
 * dies, Die closes open menus, copies the run stats and reports the death to the server. There
 * AddDeath and RemoveDeath keep deathCounter, and CheckDeath ends the session for everyone once
 * every connected peer is dead. CalculateChests decides which unlock ids the six chests hold,
 * using the run stats that Die copied and per-character PlayerPrefs flags set by
 * Caiusing/CaiusCheck and Moloching/MolochCheck.
 */
using UnityEngine;
using System.Collections;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public partial class GameScript : MonoBehaviour {
	
	//take damage
	public void TD(int dmg){
		// Damage on a dead player is ignored, so a second death is never counted.
		if(!dead){
			StartCoroutine(Nodmg());
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/ow"),  Menuu.soundLevel/10f);
			
			bool usedPhg = false;
			// A hit that would kill from above 1 hp is survived once: cantdying blocks reuse until
			// the CantDying coroutine runs. Example: hp 5, dmg 7 leaves hp at 1, but hp 1, dmg 1
			// is a normal death.
			if(hp > 1 && hp - dmg <= 0 && !cantdying){
				cantdying = true;
				usedPhg = true;
				StartCoroutine(CantDying());
			}
			else usedPhg = false;
			
			hp -= dmg;
			// Any damage clears the moloching flag, so a later MolochCheck won't store the molochP
			// flag that CalculateChests needs for race 17.
			moloching = false;
			
			// Running total of damage taken, copied into tempCharacterStat[7] by Die and checked
			// against 10000 for uniform 318.
			Menuu.characterStat[7] += dmg;
			if(hp <= 0){
				if(usedPhg){
					hp = 1;
					// With uniform 20 worn, a saved hit also has a 1 in 5 chance (Range(0,5) gives
					// 0–4) to refill hp to maxhp.
					if(Menuu.curUniform == 20 && Random.Range(0,5) == 0){
						GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/phe"),  Menuu.soundLevel/10f);
						hp = maxhp;
					}
				}
				else{
					// dead is set before Die so that the appearance RPC inside Die sends the dead
					// state.
					dead = true;
					hp = 0;
					Die();
				}
			}

			UpdateHP();
		}
	}
	
	//revive
	public void Revive(){
		// Undoes this player's death on the server's counter, either directly when hosting or by
		// RPC to the server.
		hp = 1;
		dead = false;
		
		if(Network.isServer){
			RemoveDeath();
		}
		else{
			GetComponent<NetworkView>().RPC ("RemoveDeath", RPCMode.Server, new object[]{});
		}
		
		UpdateHP();
		
		MenuScript.player.GetComponent<NetworkView>().RPC ("AnimE", RPCMode.All, new object[]{0});
		// AllBuffered keeps this appearance update for players who connect later, so they see the
		// player alive.
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC ("UA", RPCMode.AllBuffered, new object[]{equippedIDs, 0, dead});
	}
	
	//unlock
	private void UnlockSomething(int id){
		if(id == 1){
		}
	}
	
	//refresh
	private void RefreshChests(){
		// A chest object is shown only when its cell at the current depth holds a nonzero id;
		// after CalculateChests resets depth to 0 this means its first cell.
		for(int a = 0; a < 6; a++){
			if(CHESTLOOT[a, depth[a]] > 0){
				lootChestObj[a].SetActive(true);
			}
			else 
				lootChestObj[a].SetActive(false);
		}
	}
	
	private void AddBonusChest(){
		// One chance in five of adding the 9999 bonus id, which takes the next chest in turn like
		// any other id.
		int r = Random.Range(0,5);
		if(r == 0){
			AddChest (9999);
		}
	}
	
	//CALCULATE CHESTS
	private IEnumerator CalculateChests(){
		// Writing starts again at chest 0 and depth 0; the ids handed to AddChest are spread
		// across the chests in the order the calls below are made, so moving a check changes which
		// chest gets which id.
		curChest = 0;
		for(int i = 0; i < 6; i++)
			depth[i] = 0;
		
		int pLevel = GetPlayerLevel();
		
		int r = 0;
		
		AddBonusChest();
		// Race ids are race index + 100 × current tier, e.g. race 4 at tier 1 gives 104. Since
		// tier must be below 3 the id stays below 300, clear of the 3xx uniform and 4xx augment
		// ids.
		if(Menuu.unlockedRace[00] < 3){	
			r = Random.Range(0,2);
			if(r == 0)AddChest(0  + Menuu.unlockedRace[00] * 100);
		}
		AddBonusChest();
		if(Menuu.unlockedRace[01] < 3 && pLevel >= 5){	
			r = Random.Range(0,2);
			if(r == 0)AddChest(1  + Menuu.unlockedRace[01] * 100);
		}
		
		AddBonusChest();
		if(Menuu.unlockedRace[02] < 3 	&& pLevel >= 10){	
			r = Random.Range(0,2);
			if(r == 0)AddChest(2  + Menuu.unlockedRace[02] * 100);
		}
		
		AddBonusChest();
		if(Menuu.unlockedRace[03] < 3 	&& tempCharacterStat[5] >= 10){	
			r = Random.Range(0,4);
			if(r >= 0)AddChest(3  + Menuu.unlockedRace[03] * 100);
		}
		
		AddBonusChest();
		if(Menuu.unlockedRace[04] < 3 	&& tempCharacterStat[10] >= 10){	
			r = Random.Range(0,2);
			if(r == 0)AddChest(4  + Menuu.unlockedRace[04] * 100);
		}
		
		if(Menuu.unlockedRace[05] < 3 	&& tempCharacterStat[3] >= 5){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(5  + Menuu.unlockedRace[05] * 100);
		}
		
		if(Menuu.unlockedRace[06] < 3 	&& tempCharacterStat[4] >= 20){	
			r = Random.Range(0,2);
			if(r == 0)AddChest(6  + Menuu.unlockedRace[06] * 100);
		}
		
		if(Menuu.unlockedRace[07] < 3 	&& tempCharacterStat[8] >= 10){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(7  + Menuu.unlockedRace[07] * 100);
		}
		if(Menuu.unlockedRace[08] < 3 	&& tempCharacterStat[0] >= 100){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(8  + Menuu.unlockedRace[08] * 100);
		}
		if(Menuu.unlockedRace[09] < 3 	&& tempCharacterStat[6] >= 10){	
			r = Random.Range(0,2);
			if(r == 0)AddChest(9  + Menuu.unlockedRace[09] * 100);
		}
		
		if(Menuu.unlockedRace[10] < 3){	
			r = Random.Range(0,10);
			if(r == 0)AddChest(10  + Menuu.unlockedRace[10] * 100);
		}
		
		
		
		// lightsworn is a global key, not prefixed with curChar, and is reset to 0 here, so it
		// yields one chest and then needs to be set again.
		if(Menuu.unlockedRace[11] < 3 && PlayerPrefs.GetInt ("lightsworn") == 1){	
			PlayerPrefs.SetInt("lightsworn",0);
			AddChest(11  + Menuu.unlockedRace[11] * 100);
		}
		if(Menuu.unlockedRace[12] < 3 && PlayerPrefs.GetInt (Menuu.curChar + "urugorak") == 1 && Random.Range(0,4) == 0){
			AddChest(12  + Menuu.unlockedRace[12] * 100);
		}
		if(Menuu.unlockedRace[13] < 3 && PlayerPrefs.GetInt (Menuu.curChar + "tyrannog") == 1 && Random.Range(0,4) == 0){
			AddChest(13  + Menuu.unlockedRace[13] * 100);
		}
		if(Menuu.unlockedRace[14] < 3 && PlayerPrefs.GetInt (Menuu.curChar + "plague") == 1 && Random.Range(0,4) == 0){
			AddChest(14  + Menuu.unlockedRace[14] * 100);
		}
		
		
		
		if(Menuu.unlockedRace[15] < 3 	&& tempCharacterStat[4] >= 100){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(15  + Menuu.unlockedRace[15] * 100);
		}
		
		if(Menuu.unlockedRace[16] < 3 	&& tempCharacterStat[5] >= 100){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(16  + Menuu.unlockedRace[16] * 100);
		}
		
		if(Menuu.unlockedRace[17] < 3 && PlayerPrefs.GetInt (Menuu.curChar + "molochP") == 1){
			AddChest(17  + Menuu.unlockedRace[17] * 100);
		}
		
		if(Menuu.unlockedRace[18] < 3 	&& tempCharacterStat[0] >= 200){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(18  + Menuu.unlockedRace[18] * 100);
		}
		if(Menuu.unlockedRace[19] < 3 	&& tempCharacterStat[6] >= 100){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(19  + Menuu.unlockedRace[19] * 100);
		}
		
		
		
		if(Menuu.unlockedRace[20] < 3){	
			r = Random.Range(0,10);
			if(r == 0)AddChest(20  + Menuu.unlockedRace[20] * 100);
		}
		
		if(Menuu.unlockedRace[21] < 3 && PlayerPrefs.GetInt (Menuu.curChar + "caiusP") == 1){
			AddChest(21  + Menuu.unlockedRace[21] * 100);
		}

		if(Menuu.unlockedRace[22] < 3 && PlayerPrefs.GetInt (Menuu.curChar + "nodmg") == 0){
			AddChest(22  + Menuu.unlockedRace[22] * 100);
		}
		
		if(Menuu.unlockedRace[23] < 3 	&& pLevel >= 100){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(23  + Menuu.unlockedRace[23] * 100);
		}
		
		if(Menuu.unlockedRace[24] < 3 	&& pLevel >= 150){	
			r = 0;
			if(r == 0)AddChest(24  + Menuu.unlockedRace[24] * 100);
		}
		
		// Race 25 needs every cell of the 2×12 recipeUnlocked1 table to be nonzero; the break
		// leaves only the inner loop, but troog stays 0 so the result holds.
		if(Menuu.unlockedRace[25] < 3){	
			int troog = 1;
			for(int i = 0; i < 2; i++){
				for(int j = 0; j < 12; j++){
					if(recipeUnlocked1[i, j] == 0){troog = 0;break;}
				}
			}
			if(troog == 1)AddChest(25  + Menuu.unlockedRace[25] * 100);
		}
		
		if(Menuu.unlockedRace[26] < 3){	
			r = Random.Range(0,100);
			if(r < 5)AddChest(26  + Menuu.unlockedRace[26] * 100);
		}
		
		if(Menuu.unlockedRace[27] < 3){	
			r = Random.Range(0,100);
			if(r < 5)AddChest(27  + Menuu.unlockedRace[27] * 100);
		}
		
		// Races 28 to 32 each need one full row of 36 entries in ultLocksUnlocked to be nonzero,
		// using rows 4, 5, 0, 1 and 2 in that order.
		if(Menuu.unlockedRace[28] < 3){
			int i = 4;
			int troog = 1;
			for(int j = 0; j < 36;j++){
				if(ultLocksUnlocked[i, j] == 0){troog = 0;break;}
			}
			if(troog == 1)AddChest(28  + Menuu.unlockedRace[28] * 100);
		}
		
		if(Menuu.unlockedRace[29] < 3){
			int i = 5;
			int troog = 1;
			for(int j = 0; j < 36;j++){
				if(ultLocksUnlocked[i, j] == 0){troog = 0;break;}
			}
			if(troog == 1)AddChest(29  + Menuu.unlockedRace[29] * 100);
		}
		
		if(Menuu.unlockedRace[30] < 3){
			int i = 0;
			int troog = 1;
			for(int j = 0; j < 36;j++){
				if(ultLocksUnlocked[i, j] == 0){troog = 0;break;}
			}
			if(troog == 1)AddChest(30  + Menuu.unlockedRace[30] * 100);
		}
		
		if(Menuu.unlockedRace[31] < 3){
			int i = 1;
			int troog = 1;
			for(int j = 0; j < 36;j++){
				if(ultLocksUnlocked[i, j] == 0){troog = 0;break;}
			}
			if(troog == 1)AddChest(31  + Menuu.unlockedRace[31] * 100);
		}
		
		if(Menuu.unlockedRace[32] < 3){
			int i = 2;
			int troog = 1;
			for(int j = 0; j < 36;j++){
				if(ultLocksUnlocked[i, j] == 0){troog = 0;break;}
			}
			if(troog == 1)AddChest(32  + Menuu.unlockedRace[32] * 100);
		}
		
		if(Menuu.unlockedRace[33] < 3){
			print("   " + (inventory[36].tier) + "   " +
				(inventory[37].tier) + "   " +
				(inventory[38].tier) + "   " +
				(inventory[39].tier) + "   " +
				(inventory[40].tier) + "   " +
				(inventory[41].tier));
			// Race 33 needs inventory slots 36 to 41 all at tier 3; slots 36–39 are the ones
			// InitializeInventory copies into equippedIDs.
			if((inventory[36].tier) == 3 &&
				(inventory[37].tier) == 3 &&
				(inventory[38].tier) == 3 &&
				(inventory[39].tier) == 3 &&
				(inventory[40].tier) == 3 &&
				(inventory[41].tier) == 3){
				
				AddChest(33  + Menuu.unlockedRace[33] * 100);
			}
		}
		
		if(Menuu.unlockedRace[34] < 3 && pLevel >= 200 && Menuu.curProfession == 1){	
			AddChest(34  + Menuu.unlockedRace[34] * 100);
		}
		
		if(Menuu.unlockedRace[35] < 3 && (Menuu.curName == "Dragonbolt")){
			AddChest(35  + Menuu.unlockedRace[35] * 100);
		}
		
		
		
		
		
		//UNIFORMS
		if(Menuu.unlockedUniform[01] == 0){	
			r = Random.Range(0,4);
			if(r == 0)AddChest(301);
		}
		if(Menuu.unlockedUniform[02] == 0	&& pLevel >= 20 && Random.Range(0,4) == 0){	
			AddChest(302);
		}
		if(Menuu.unlockedUniform[03] == 0	&& pLevel >= 50 && Random.Range(0,4) == 0){	
			AddChest(303);
		}
		if(Menuu.unlockedUniform[04] == 0	&& pLevel >= 50 && Random.Range(0,4) == 0){	
			AddChest(304);
		}
		if(Menuu.unlockedUniform[05] == 0	&& pLevel >= 50 && Random.Range(0,4) == 0){	
			AddChest(305);
		}
		if(Menuu.unlockedUniform[06] == 0	&& pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(306);
		}
		if(Menuu.unlockedUniform[07] == 0	&& pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(307);
		}
		if(Menuu.unlockedUniform[08] == 0	&& pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(308);
		}
		
		if(Menuu.unlockedUniform[09] == 0	&& pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(309);
		}
		
		if(Menuu.unlockedUniform[10] == 0	&& pLevel >= 100 && Random.Range(0,4) == 0){	
			AddChest(310);
		}
		if(Menuu.unlockedUniform[11] == 0	&& pLevel >= 100 && Random.Range(0,4) == 0){	
			AddChest(311);
		}
		
		if(Menuu.unlockedUniform[12] == 0	&& pLevel >= 10 && Menuu.curProfession == 1){	
			AddChest(312);
		}
		if(Menuu.unlockedUniform[13] == 0	&& pLevel >= 75 && Menuu.curProfession == 1){	
			AddChest(313);
		}
		if(Menuu.unlockedUniform[14] == 0	&& pLevel >= 30 && Menuu.curProfession == 1){	
			AddChest(314);
		}
		if(Menuu.unlockedUniform[15] == 0	&& pLevel >= 40 && Menuu.curProfession == 1){	
			AddChest(315);
		}
		if(Menuu.unlockedUniform[16] == 0	&& pLevel >= 50 && Menuu.curProfession == 1){	
			AddChest(316);
		}
		if(Menuu.unlockedUniform[17] == 0	&& pLevel >= 60 && Menuu.curProfession == 1){	
			AddChest(317);
		}
		if(Menuu.unlockedUniform[18] == 0	&& tempCharacterStat[7] >= 10000){	
			AddChest(318);
		}
		if(Menuu.unlockedUniform[19] == 0	&& pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(319);
		}
		if(Menuu.unlockedUniform[20] == 0	&& pLevel >= 70 && Menuu.curProfession == 1){	
			AddChest(320);
		}
		
		if(Menuu.unlockedUniform[21] == 0	&& pLevel >= 50 && Random.Range(0,4) == 0){	
			AddChest(321);
		}
		if(Menuu.unlockedUniform[22] == 0	&& PlayerPrefs.GetInt (Menuu.curChar + "arena") == 1){	
			AddChest(322);
		}
		
		if(Menuu.unlockedUniform[23] == 0	&& PlayerPrefs.GetInt (Menuu.curChar + "creator") == 1 && Menuu.curProfession == 1){	
			AddChest(323);
		}
		
		//AUGMENTS
		if(Menuu.unlockedAugment[01] == 0	&& Random.Range(0,10) == 0){	
			AddChest(401);
		}
		if(Menuu.unlockedAugment[02] == 0 && pLevel >= 50 && Random.Range(0,4) == 0){	
			AddChest(402);
		}
		if(Menuu.unlockedAugment[03] == 0 && pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(403);
		}
		if(Menuu.unlockedAugment[04] == 0 && pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(404);
		}
		if(Menuu.unlockedAugment[05] == 0 && pLevel >= 100 && Random.Range(0,4) == 0){	
			AddChest(405);
		}
		if(Menuu.unlockedAugment[06] == 0){	
			if(tempCharacterStat[0] >= 5000)AddChest(406);
		}
		if(Menuu.unlockedAugment[07] == 0){	
			if(tempCharacterStat[5] >= 1000)AddChest(407);
		}
		if(Menuu.unlockedAugment[08] == 0 && Random.Range(0,20) == 0){	
			AddChest(408);
		}
		if(Menuu.unlockedAugment[09] == 0){	
			if(tempCharacterStat[6] >= 1000)AddChest(409);
		}
		if(Menuu.unlockedAugment[10] == 0){	
			if(tempCharacterStat[4] >= 1000)AddChest(410);
		}
		if(Menuu.unlockedAugment[11] == 0	&& PlayerPrefs.GetInt (Menuu.curChar + "mechcity") == 1 && Random.Range(0,4) == 0){	
			AddChest(411);
		}
		if(Menuu.unlockedAugment[12] == 0){	
			if(tempCharacterStat[8] >= 500)AddChest(412);
		}
		if(Menuu.unlockedAugment[13] == 0	&& pLevel >= 50 && Random.Range(0,4) == 0){	
			AddChest(413);
		}
		if(Menuu.unlockedAugment[14] == 0	&& pLevel >= 100 && Random.Range(0,4) == 0){	
			AddChest(414);
		}
		if(Menuu.unlockedAugment[15] == 0	&& pLevel >= 75 && Random.Range(0,4) == 0){	
			AddChest(415);
		}
		if(Menuu.unlockedAugment[16] == 0	&& storageLevel == 11){	
			AddChest(416);
		}
		if(Menuu.unlockedAugment[17] == 0	&& pLevel >= 50 && Menuu.curProfession == 1){	
			AddChest(417);
		}
		
		if(Menuu.unlockedAugment[18] == 0	&& pLevel >= 100 && Menuu.curProfession == 1){	
			AddChest(418);
		}
		
		
		// Augment 19 needs all six ship droids at level 5, the cap that InitializeGatherStorage
		// enforces.
		if(Menuu.unlockedAugment[19] == 0){	
			bool dod = true;
			for(int i = 0; i < 6; i++){
				if(shipDroid[i] < 5){
					dod = false;
				}
			}
			if(dod)AddChest(419);
		}
		
		// The storyline value picks one augment: 1 gives 420, 2 gives 422, 3 gives 421, 4 gives
		// 423.
		if(Menuu.unlockedAugment[20] == 0 && PlayerPrefs.GetInt (Menuu.curChar + "storyline") == 1){
			AddChest(420);
		}
		if(Menuu.unlockedAugment[21] == 0 && PlayerPrefs.GetInt (Menuu.curChar + "storyline") == 3){
			AddChest(421);
		}
		if(Menuu.unlockedAugment[22] == 0 && PlayerPrefs.GetInt (Menuu.curChar + "storyline") == 2){
			AddChest(422);
		}
		if(Menuu.unlockedAugment[23] == 0 && PlayerPrefs.GetInt (Menuu.curChar + "storyline") == 4){
			AddChest(423);
		}
		
		//BONUS
		AddBonusChest();
		AddBonusChest();
		
		// Depth goes back to 0 so RefreshChests and later readers start at each chest's first
		// cell.
		for(int i = 0; i < 6;i++)
			depth[i] = 0;
		
		RefreshChests();
		yield return null;
	}
	
	/// <summary>
	/// Stores the id in the current chest at its depth, then moves on to the next chest, wrapping
	/// from 5 to 0. That next chest's depth goes up only when the cell it points at is already
	/// filled. Example: with curChest at 5, the id goes into chest 5, curChest becomes 0, and
	/// depth[0] rises if CHESTLOOT[0, depth[0]] is nonzero.
	/// </summary>
	private void AddChest(int id){
		CHESTLOOT[curChest, depth[curChest]] = id;
		
		curChest++;
		if(curChest > 5)
			curChest = 0;
		
		if(CHESTLOOT[curChest, depth[curChest]] == 0){
		}
		else{
			depth[curChest]++;
		}
	}
	
	//console STUFF
	private void Caiusing(){
		caiusing = true;
	}
	
	/// <summary>
	/// Saves the caiusP flag for the current character, which lets race 21 be offered in
	/// CalculateChests; Caiusing must have run first.
	/// </summary>
	private void CaiusCheck(){
		if(caiusing){
			PlayerPrefs.SetInt (Menuu.curChar + "caiusP", 1);
		}
	}
	private void Moloching(){
		moloching = true;
	}
	
	/// <summary>
	/// Saves molochP only if no damage came in since Moloching, because TD clears the flag.
	/// </summary>
	private void MolochCheck(){
		if(moloching){
			PlayerPrefs.SetInt (Menuu.curChar + "molochP", 1);
		}
	}
	//die
	private void Die(){
		// Status effects are cleared and stats 0–10 are copied into tempCharacterStat, the values
		// CalculateChests reads.
		poison = 0;
		burn = 0;
		frost = 0;
		for(int a = 0; a < 11; a++){
			tempCharacterStat[a] = Menuu.characterStat[a];
		}
		if(combatMode)StartCoroutine(ExitCombatMode());
		if(buildMode)ExitBuildMode();
		// Only when the inventory is open are its panels closed and the held and crafting items
		// dropped, so nothing stays in those slots after death.
		if(inventoryOpen){
			menuStorage.SetActive(false);
			menuEmblemForge.SetActive(false);
			menuGather.SetActive(false);
			menuCraft.SetActive(false);
			inventoryOpen = false;
			inventoryMain.SetActive(false);
			menuTrasher.SetActive(false);
			menuPrism.SetActive(false);
			menuStory.SetActive(false);
			hoverItem.SetActive(false);
			emblemAgain = false;

			if(emblemForging)EmblemForging();

			if(holdingItem.id != 0)DropItem();
			DropCraftItems();
			crafting = false;
			canCraft = false;
		}
		MenuScript.playerAppearance.GetComponent<NetworkView>().RPC ("UA", RPCMode.AllBuffered, new object[]{equippedIDs, 0, dead});
		if(Network.isServer){
			AddDeath();
		}
		else{
			GetComponent<NetworkView>().RPC ("AddDeath", RPCMode.Server, new object[]{});
		}
	}
	//check death
	private void CheckDeath ()
	{
		// Ends the game for everyone once the count reaches all clients plus the server. Example:
		// a host with 2 clients needs 3 deaths.
		if(deathCounter >= Network.connections.Length + 1){
			GetComponent<NetworkView>().RPC ("MenuDeath", RPCMode.All, new object[]{});
		}
	}
	
	/// <summary>
	/// The counter is clamped at 0 so a revive with no recorded death can't push it negative.
	/// </summary>
	[RPC] void RemoveDeath(){
		deathCounter -= 1;
		if(deathCounter < 0)
			deathCounter = 0;
	}
	
	/// <summary>
	/// Runs on the server; each reported death checks right away whether the whole group is down.
	/// </summary>
	[RPC] void AddDeath(){
		deathCounter += 1;
		CheckDeath();
	}
	
	//leave server back to MENU
	void OnDisconnectedFromServer(){
		print("Disconnected From Server");
		nextBiome = 0;
		SpawnerScript.curBiome = 0;
		// A dead player's character is erased (unless playerLevel is 0) and nothing is saved
		// before returning to scene 0.
		if(dead){
			if(playerLevel != 0){
				EraseCharacter(Menuu.curChar);
				Flush();
			}
			
			Destroy(MenuScript.player);
			Flush();
			Application.LoadLevel(0);
		}
		else{
			// A connection lost without onPurpose is saved; inside an instance hp and mana are
			// also stored under the character's keys.
			if(!onPurpose){ 	//disc from server and save
				if(!inInstance){	//save back in biome
					SaveGame(1);
				}
				else{	//save inside instance and save on last biome
					SaveGame(1);
					PlayerPrefs.SetInt(Menuu.curChar + "hp", hp);
					PlayerPrefs.SetInt(Menuu.curChar + "mana", mana);
				}
			}
			
			Destroy(MenuScript.player);
			
			Flush();
			Application.LoadLevel(0);
		}
	}
	//server
	void OnPlayerConnected(NetworkPlayer pl){
		// Sends the current portal biome and challenge level to the player who just joined.
		GetComponent<NetworkView>().RPC ("ChangePortal2", pl, new object[]{nextBiome, challengeLevel});
	}
	
	void OnPlayerDisconnected(NetworkPlayer pl){
		Network.RemoveRPCs(pl);
		Network.DestroyPlayerObjects(pl);
		
		// After a player leaves, the server rebuilds the count: it counts itself, asks the others
		// to report their deaths again, and checks one second later so their AddDeath RPCs can
		// arrive.
		if(Network.isServer){
			if(dead){
				deathCounter = 1;
			}
			else{
				deathCounter = 0;
			}
			GetComponent<NetworkView>().RPC ("DeathRequest", RPCMode.Others, new object[]{});
			StartCoroutine(CheckAgain());
		}
	}
	private IEnumerator CheckAgain ()
	{
		yield return new WaitForSeconds(1);
		CheckDeath();
	}
	/// <summary>
	/// Answers a DeathRequest by reporting this peer's death again, but only while it is dead.
	/// </summary>
	[RPC] void DeathRequest(){
		if(dead){
			GetComponent<NetworkView>().RPC ("AddDeath", RPCMode.Server, new object[]{});
		}
	}
	
	//INVENTORY FUNCTIONS
	
	private void InitializeMods(){
		modSlot[0] = new Item(0,0,0,0,0,new int[3], new int[3]);
	}
	
	/// <summary>
	/// Creates 45 empty slots before LoadGame fills them. equippedIDs then takes slots 36–39 plus
	/// race and variant for the appearance RPCs.
	/// </summary>
	private void InitializeInventory(){
		for(int i = 0; i < 45; i++){
			inventory[i] = new Item(0,0,0,0,0,new int[3], new int[3]);
		}
		LoadGame();
		
		equippedIDs[0] = inventory[36].id;
		equippedIDs[1] = inventory[37].id;
		equippedIDs[2] = inventory[38].id;
		equippedIDs[3] = inventory[39].id;
		equippedIDs[4] = Menuu.curRace;
		equippedIDs[5] = Menuu.curVariant;
	}
	
	private void InitializeCraft(){
		for(int i = 0; i < 4; i++){
			craft[i] = new Item(0,0,0,0,0,new int[3], new int[3]);
		}
	}
	
	private void InitializeGatherStorage(){
		for(int i = 0;i < 6;i++){
			// Droid levels come from global "sd" keys and are capped at 5. Droid 0 is raised to at
			// least 1 and that value is saved.
			shipDroid[i] = PlayerPrefs.GetInt ("sd" + i);
			if(shipDroid[i] > 5)shipDroid[i] = 5;
		}
		if(shipDroid[0] == 0){
			shipDroid[0] = 1;
			PlayerPrefs.SetInt ("sd" + 0, 1);
		}
		
		for(int i = 0;i < 9;i++){
			gatherStorage[i] = new Item(0,0,0,0,0,new int[3], new int[3]);
		}
		RefreshGatherers();
	}
	
	//gather loot
	public void GatherLoot(){
		// 999 in 1000 rolls give item 51. Otherwise one of four groups is picked, and the
		// exclusive upper bound gives ids such as 101–103.
		int r = Random.Range(0,1000);
		if(r < 999){
			AddItemGather(51);
		}
		else{
			int q = Random.Range(0,4);
			if(q == 0){
				AddItemGather(Random.Range(101,104));
			}
			if(q == 1){
				AddItemGather(Random.Range(111,114));
			}
			if(q == 2){
				AddItemGather(Random.Range(121,124));
			}
			if(q == 3){
				AddItemGather(Random.Range(131,134));
			}
		}
	}
	
	
	private void RefreshGatherers(){
	}
	
	private void InitializeStorage(){
		for(int i = 0; i < 360; i++){
			storage[i] = new Item(0,0,0,0,0,new int[3], new int[3]);
		}
	}
	
	private void RefreshStats(){
		// Each label has a second copy that gets the same text; the stat labels pair index i with
		// i+6.
		txtClass[0].text = string.Empty + GetClassName(Menuu.curClass) + " Lv." + playerLevel;
		txtClass[1].text = txtClass[0].text;

		txtAllegiance[0].text = string.Empty + GetAllegianceName(Menuu.curAllegiance) + " Lv." + allegianceQuest;
		txtAllegiance[1].text = txtAllegiance[0].text;

		
		for(int i = 0; i < 6; i++){
			txtPlayerStat[i].text = string.Empty + GetFinalStat(i);
			txtPlayerStat[i+6].text = txtPlayerStat[i].text;
		}
	}
	
	private IEnumerator OpenInventory(){
		print("hi");
		if(buildMode)ExitBuildMode();
		StartCoroutine(RefreshExpBar());
		
		RefreshStats();
		
		classObj.GetComponent<Renderer>().material = (Material)Resources.Load("cc/ic" + Menuu.curClass);
		allegianceObj.GetComponent<Renderer>().material = (Material)Resources.Load("cc/ia" + Menuu.curAllegiance);
		
		menuStory.SetActive(false);
		
		inventoryMain.SetActive(true);
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"),  Menuu.soundLevel/10f);

		for(int i = 0; i < 6;i++){
			txtPlayerStat[i].transform.localScale = new Vector3(0.004f, 0.004f, 1);
		}


		yield return null;
	}
	
	/// <summary>
	/// Redraws all 45 slot icons. A tier back is shown only for ids 300–1999 and animates at tier
	/// 3.
	/// </summary>
	private IEnumerator RefreshInventory(){
		for(int i = 0; i < 45;i++){
			invIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventory[i].id);
			AnimIcon aIcon = (AnimIcon)invIconBack[i].GetComponent("AnimIcon");
			if(inventory[i].id < 300 || inventory[i].id >= 2000){
				invIconBack[i].SetActive(false);
				aIcon.anim = 0;
			}
			else{
				invIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + inventory[i].tier);
				if(inventory[i].tier == 3){
					aIcon.anim = 1;
				}
				else{
					aIcon.anim = 0;	
				}
				invIconBack[i].SetActive(true);
			}
			
			// Quantity text exists only for the first 36 slots and is shown only for real items
			// with more than one.
			if(i < 36){
				if(inventory[i].q > 1 && inventory[i].id > 0){
					txtQ[i].text = string.Empty + inventory[i].q;
				}
				else{
					txtQ[i].text = string.Empty;
				}
			}
		}
		yield return null;
	}
	
	
	/// <summary>
	/// Sets inventoryOpen, so a death while the forge is up runs Die's menu cleanup.
	/// </summary>
	public void EmblemForge(){
		StartCoroutine(RefreshExpBar());
		menuEmblemForge.SetActive(true);
		bbEmblem.GetComponent<Animation>().Stop();
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"),  Menuu.soundLevel/10f);
		inventoryMain.SetActive(true);
		inventoryOpen = true;

	}
	
	private IEnumerator Crafting(){
		// While crafting, craftValue drops by 1 every 0.1 s, kept within 0–100. The bar width is
		// cV/100 × 11.5, e.g. 50 gives 5.75, and the percent text is hidden at 0.
		while(crafting){
			craftValue -= 1;
			if(craftValue < 0)craftValue = 0;
			if(craftValue > 100)craftValue = 100;
			
			float cV = craftValue;
			
			
			
			barCraft.transform.localScale = new Vector3(cV/100 * 11.5f, .6f, 1);
			
			if(cV > 0){
				txtCraft[0].text = cV + "%";
				txtCraft[1].text = txtCraft[0].text;
			}
			else{
				txtCraft[0].text = string.Empty;
				txtCraft[1].text = txtCraft[0].text;
			}
			
			yield return new WaitForSeconds(0.1f);
		}
	}
	
}
