using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameScript : MonoBehaviour {
  	public void SpawnDroppedItem(int id, Vector3 pos){
    	int[] stats = DroppedItemStats (id);

    	// The server spawns the drop itself. A client only asks the server to do it.
    	if(Network.isServer){
      		GameObject lootDrop = (GameObject)Network.Instantiate(Resources.Load("i"), pos, Quaternion.identity, 0);
      		// A buffered RPC means players who join later also get Init.
      		lootDrop.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, stats);
    	} else {
      		//call network method to spawn an item drop
      		GetComponent<NetworkView>().RPC("SpawnItem", RPCMode.Server, stats, pos);
    	}
  	}

  	private int[] DroppedItemStats(int id){
    	Item item = new Item (id, 1, 0, 0, 0, new int[3], new int[3]);
    	// The order of these 11 values must match what the Init receiver reads.
    	return new int[11] { item.id, item.q, item.exp, item.tier, item.corrupted, item.aspect[0], item.aspect[1], item.aspect[2], item.aspectLvl[0], item.aspectLvl[1], item.aspectLvl[2] };
  	}

  	[RPC]
  	void SpawnItem(int[] st, Vector3 pos){
    	// Null or empty requests are dropped quietly.
    	if (st == null || st.Length < 1) {
    		return;
    	}
    	GameObject loot = (GameObject)Network.Instantiate(Resources.Load("i"), pos, Quaternion.identity, 0);
    	loot.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered, st);
  	}

	void StartWipe(){
		StartCoroutine (Wipe ());
	}

	IEnumerator Wipe(){
		// The wiper comes on after 0.2 s and stays on for 0.5 s.
		yield return new WaitForSeconds (0.2f);
		itemWiper.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		itemWiper.SetActive (false);
	}

	//generic exp function for everything involving gear
	private void EXPGEAR(int[] a){
		int targetSlot = a [0];
		int exp = a [1];

		// a[0] is an offset into the gear slots starting at 36, so an offset of 4 hits slot 40.
		targetSlot+=36;//get the actual inventory slot by adding our slot target number to the start of our gear slots
		int lvl = GetItemLevel(inventory[targetSlot].exp); //get current item level
		int lvl2 = 0;
		print("EXPGEAR() COUNTER:"+targetSlot + " value:" + exp);

		// Slot 40 shares its exp with slot 41, so read slot 41's level before any exp is added.
		if(targetSlot == 40 && inventory[targetSlot+1].id != 0){
			lvl2 = GetItemLevel(inventory[targetSlot+1].exp);
		}

		if(inventory[targetSlot].id != 0){
			inventory[targetSlot].exp+=exp;
			int cLvl = GetItemLevel(inventory[targetSlot].exp); //get new level

			int dif = cLvl-lvl;

			if(dif > 0){
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"),Menuu.soundLevel/10f);
				//don't wait till its 90 or whatever, so the players know they are doing good and are not wasting their time
				int[] bonusX = GetGearBaseStats (inventory[targetSlot].id);
				for(int i = 0; i < 6; i++){
					if (bonusX [i] > 0){
							// Each level gained adds that item's base stat once per level, so a
							// two-level jump doubles the bonus. Only the first six base stats
							// count, and zero or negative ones are skipped.
							GEARSTAT [i] += dif * bonusX [i];
					}
				}
			}
		}

		if(targetSlot == 40 && inventory[targetSlot+1].id != 0){
			print("second ring!");
			inventory[targetSlot+1].exp+=exp;
			int cLvl2 = GetItemLevel(inventory[targetSlot+1].exp); //get new level

			int dif2 = cLvl2 - lvl2;
			// The second ring levels up without a sound.
			if(dif2 > 0){
				int[] bonusX = GetGearBaseStats (inventory[targetSlot+1].id);
				for(int i = 0; i < 6; i++){
					if (bonusX [i] > 0){
						GEARSTAT [i] += dif2 * bonusX [i];
					}
				}
			}
		}

		// Slots 42 to 44 gain exp on every call, whatever slot a[0] targets.
		if(inventory[42].id != 0){
			lvl = GetItemLevel(inventory[42].exp); //get current item level
			inventory[42].exp+=exp;
			int cLvl = GetItemLevel(inventory[42].exp); //get new level

			int dif = cLvl-lvl;

			if(dif > 0){
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"),Menuu.soundLevel/10f);
				//don't wait till its 90 or whatever, so the players know they are doing good and are not wasting their time
				int[] bonusX = GetGearBaseStats (inventory[42].id);
				for(int i = 0; i < 6; i++){
					if (bonusX [i] > 0){
						GEARSTAT [i] += dif * bonusX [i];
					}
				}
			}
		}
		if(inventory[43].id != 0){
			lvl = GetItemLevel(inventory[43].exp); //get current item level
			inventory[43].exp+=exp;
			int cLvl = GetItemLevel(inventory[43].exp); //get new level

			int dif = cLvl-lvl;

			if(dif > 0){
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"),Menuu.soundLevel/10f);
				//don't wait till its 90 or whatever, so the players know they are doing good and are not wasting their time
				int[] bonusX = GetGearBaseStats (inventory[43].id);
				for(int i = 0; i < 6; i++){
					if (bonusX [i] > 0){
						GEARSTAT [i] += dif * bonusX [i];
					}
				}
			}
		}
		if(inventory[44].id != 0){
			lvl = GetItemLevel(inventory[44].exp); //get current item level
			inventory[44].exp+=exp;
			int cLvl = GetItemLevel(inventory[44].exp); //get new level

			int dif = cLvl-lvl;

			if(dif > 0){
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"),Menuu.soundLevel/10f);
				//don't wait till its 90 or whatever, so the players know they are doing good and are not wasting their time
				int[] bonusX = GetGearBaseStats (inventory[44].id);
				for(int i = 0; i < 6; i++){
					if (bonusX [i] > 0){
						GEARSTAT [i] += dif * bonusX [i];
					}
				}
			}
		}

		// Refresh once, after all slots have changed GEARSTAT.
		RefreshStats();
	}

  	//DO NOT do math works here that are hard to read again. or easy. just do it not here probably in some very simple lines
  	int GetItemLevel(int exp){
    	//max tier is 10, 100 exp = lvl 2
    	int curLvl = 1;
    	int gLvl = 100;
    	int remainder = exp;
    	int cnt = 0;

    	// The loop runs while exp strictly exceeds the current requirement, so exactly 100 exp is
    	// still level 1 and 101 is level 2. Each step raises the requirement by 75 + cnt*100: 100,
    	// 275, 550, so level 3 needs over 375 exp in total.
    	while(remainder > gLvl){
			// pastCap keeps its previous value when exp is 100 or less, because the loop body
			// never runs.
			pastCap = gLvl;

      		remainder-=gLvl;
      		cnt++;
      		gLvl+=75+(cnt*100); //change this value with * to increase requirements rapidly (ex. 1+(cnt*100 * 2))
      		curLvl++;

      		// Level 10 is the cap, so any exp past that point is ignored.
      		if(curLvl == 10){break;}
    	}
		if (curLvl > 10) {
			curLvl = 10;
		}
    return curLvl;
  	}
  	/// <summary>
  	/// Uses the same curve as GetItemLevel, so both must change together. It returns {level, fill},
  	/// where fill runs from 0 to 1.75 for the bar.
  	/// </summary>
  	float[] GetItemLevel2(int exp){ //for UI so we can see the bar fill up, return the remainder as well to fill the bar
    	int curLvl = 1;
    	float gLvl = 100f;
    	float remainder = exp;
    	int cnt = 0;
    	float pastG = 0f;
    	float fill;
    	while(remainder > gLvl){
		pastG = gLvl;
      	remainder -=gLvl;
      	cnt++;
      	gLvl+=75+(cnt*100); //change this value with * to increase requirements rapidly (ex. 1+(cnt*100 * 2))
      	curLvl++;

      	if(curLvl == 10){break;}
    }
	if (curLvl > 10) {
		curLvl = 10;
	}
	// At the cap the bar always shows full.
	if (curLvl ==10) {
		fill = 1.75f;
	} else {
		// For example, 200 exp leaves 100 toward a requirement of 275 at level 2, so fill is
		// 100/275*1.75, about 0.64.
		fill = remainder / gLvl * 1.75f;
	}
   
    return new float[] { curLvl, fill};
  	}


  	//0 empty
  	//1 vit
  	//2 strength
  	//3 dex
  	//4 tech
  	//5 magic
  	//6 faith
  	//7 hot
  	//8 cold
  	//9 psn
  	//10 wiz
  	//11 crit c
  	//12 crit m
  	//13 hp
  	//14 mp
  	//15 sp
  	//16 movespeed
  	//17 dash
  	//18 jump
  	//19 ore
  	//20 plants
  	//21 monstas
  	//22 bugspots
  	//23 exp
  	//24 money
	string GetGearAspect(int id){
		// Ids outside 1 to 24 show "(Empty)".
		string out1 = string.Empty;

		switch(id){
		case 1:
			out1 = "BonusVIT+";
			break;
		case 2:
			out1 = "BonusSTR+";
			break;
		case 3:
			out1 = "BonusDEX+";
			break;
		case 4:
			out1 = "BonusTEC+";
			break;
		case 5:
			out1 = "BonusMAG+";
			break;
		case 6:
			out1 = "BonusFTH+";
			break;
		case 7:
			out1 = "ResistHeat+";
			break;
		case 8:
			out1 = "ResistFrost+";
			break;
		case 9:
			out1 = "ResistPoison+";
			break;
		case 10:
			out1 = "ProjectileRange+";
			break;
		case 11:
			out1 = "CritRate+";
			break;
		case 12:
			out1 = "CritDmg+";
			break;
		case 13:
			out1 = "HealthRegen+";
			break;
		case 14:
			out1 = "ManaRegen+";
			break;
		case 15:
			out1 = "StaminaRegen+";
			break;
		case 16:
			out1 = "MoveSpeed+";
			break;
		case 17:
			out1 = "DashSpeed+";
			break;
		case 18:
			out1 = "JumpHeight+";
			break;
		case 19:
			out1 = "OreHarvest+";
			break;
		case 20:
			out1 = "PlantHarvest+";
			break;
		case 21:
			out1 = "MonsterDrops+";
			break;
		case 22:
			out1 = "BugspotHarvest+";
			break;
		case 23:
			out1 = "ExpBoost+";
			break;
		case 24:
			out1 = "CreditBoost+";
			break;
		default:
			out1 = "(Empty)";
			break;
		}
		return out1;
	}
	string GetStatInfo(int id){
		// Ids outside 1 to 6 return an empty string.
		string out1 = string.Empty;

		switch(id){
		case 1:
			out1 = "Vitality";
			break;
		case 2:
			out1 = "Strength";
			break;
		case 3:
			out1 = "Dexterity";
			break;
		case 4:
			out1 = "Tech";
			break;
		case 5:
			out1 = "Magic";
			break;
		case 6:
			out1 = "Faith";
			break;
		default:
			break;
		}
		return out1;
	}
	string GetStatInfo2(int id){
		string out1 = string.Empty;

		switch(id){
		case 1:
			out1 = "Bonus Hitpoints";
			break;
		case 2:
			out1 = "Power with Swords &\nLances";
			break;
		case 3:
			out1 = "Power with Guns &\nCannons";
			break;
		case 4:
			out1 = "Power with certain\nCombat Chips";
			break;
		case 5:
			out1 = "Bonus Mana\nPower with Gauntlets";
			break;
		case 6:
			out1 = "Bonus Mana\nPower with Staffs";
			break;
		default:
			break;
		}
		return out1;
	}
	string GetStatName(int id){
		string out1 = string.Empty;

		switch(id){
		case 1:
			out1 = "VIT";
			break;
		case 2:
			out1 = "STR";
			break;
		case 3:
			out1 = "DEX";
			break;
		case 4:
			out1 = "TEC";
			break;
		case 5:
			out1 = "MAG";
			break;
		case 6:
			out1 = "FTH";
			break;
		default:
			break;
		}
		return out1;
	}
}
