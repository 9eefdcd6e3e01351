/*
 * Turns integer ids into display data: chip names, chip costs, chip descriptions and enemy names,
 * each through its own switch. The four methods share no state and call nothing, so they can be
 * called in any order and always give the same result for the same id. Chip ids are shared across
 * the first three methods, so one id gives a name, a cost and a description together. Unknown ids
 * do not throw: the name and description lookups return an empty string and the cost lookup
 * returns -1.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {
	#region Private Functions
	/// <summary>
	/// Returns the chip's display name, or an empty string for ids with no case, such as 0,
	/// negatives, 39 to 50, 58 to 100 or anything above 107.
	/// </summary>
	private string GetChipName(int id) {
		// Starting from empty means an id missing from the switch falls through with no default
		// branch and returns this value.
		string name = string.Empty;
		switch (id) {
		// Ids 1 to 7 are the base tier; 2 to 7 are stat chips whose matching descriptions give +3
		// to one stat.
		case 1:
			name = "Swiftness";
			break;
		case 2:
			name = "Vitality I";
			break;
		case 3:
			name = "Strength I";
			break;
		case 4:
			name = "Dexterity I";
			break;
		case 5:
			name = "Tech I";
			break;
		case 6:
			name = "Intelligence I";
			break;
		case 7:
			name = "Faith I";
			break;
		case 8:
			name = "Photon Blade";
			break;
		case 9:
			name = "Dancing Slash";
			break;
		case 10:
			name = "Triple Shot";
			break;
		case 11:
			name = "Atalanta's Eye";
			break;
		case 12:
			name = "Plasma Grenade";
			break;
		case 13:
			name = "Gadget Turret";
			break;
		case 14:
			name = "Blaze";
			break;
		case 15:
			name = "Shock";
			break;
		case 16:
			name = "Healing Ward";
			break;
		case 17:
			name = "Bubble";
			break;
		case 18:
			name = "Berserk";
			break;
		case 19:
			name = "Megaslash";
			break;
		case 20:
			name = "Hyperbeam";
			break;
		case 21:
			name = "Trickster";
			break;
		case 22:
			name = "Quadracopter";
			break;
		case 23:
			name = "Cluster Bomber";
			break;
		case 24:
			name = "Inferno";
			break;
		case 25:
			name = "Enhanced Mind";
			break;
		case 26:
			name = "Angelic Augur";
			break;
		case 27:
			name = "Prism";
			break;
		// Ids 28 to 37 repeat the names of ids 8 to 17 in the same order, so a name alone does not
		// identify a chip id.
		case 28:
			name = "Photon Blade";
			break;
		case 29:
			name = "Dancing Slash";
			break;
		case 30:
			name = "Triple Shot";
			break;
		case 31:
			name = "Atalanta's Eye";
			break;
		case 32:
			name = "Plasma Grenade";
			break;
		case 33:
			name = "Gadget Turret";
			break;
		case 34:
			name = "Blaze";
			break;
		case 35:
			name = "Shock";
			break;
		case 36:
			name = "Healing Ward";
			break;
		case 37:
			name = "Bubble";
			break;
		case 38:
			name = "Darkfire";
			break;
		// Ids 51 to 57 are the second tier; 52 to 57 match +7 descriptions, for example id 53
		// gives "Strength II" and "+7 Strength".
		case 51:
			name = "Alacrity";
			break;
		case 52:
			name = "Vitality II";
			break;
		case 53:
			name = "Strength II";
			break;
		case 54:
			name = "Dexterity II";
			break;
		case 55:
			name = "Tech II";
			break;
		case 56:
			name = "Intelligence II";
			break;
		case 57:
			name = "Faith II";
			break;
		// Ids 101 to 107 are the third tier, marked "X"; 102 to 107 match +15 descriptions. Ids 51
		// and 101 both return "Alacrity".
		case 101:
			name = "Alacrity";
			break;
		case 102:
			name = "Vitality X";
			break;
		case 103:
			name = "Strength X";
			break;
		case 104:
			name = "Dexterity X";
			break;
		case 105:
			name = "Tech X";
			break;
		case 106:
			name = "Intelligence X";
			break;
		case 107:
			name = "Faith X";
			break;
		}
		
		return name;
	}

	/// <summary>
	/// Returns a positive cost for ids 1, 8 to 27 and 38, and -1 for every other id, so a result of
	/// zero never comes back.
	/// </summary>
	private int GetChipCost(int id) {
		// This zero is always overwritten, because the default branch sets -1 for any id not
		// listed.
		int cost = 0;
		switch (id) {
		case 1:
			cost = 5;
			break;
		case 8:
			cost = 10;
			break;
		case 9:
			cost = 2;
			break;
		case 10:
			cost = 10;
			break;
		case 11:
			cost = 10;
			break;
		case 12:
			cost = 5;
			break;
		case 13:
			cost = 10;
			break;
		case 14:
			cost = 5;
			break;
		case 15:
			cost = 5;
			break;
		case 16:
			cost = 15;
			break;
		case 17:
			cost = 10;
			break;
		case 18:
			cost = 25;
			break;
		case 19:
			cost = 25;
			break;
		case 20:
			cost = 25;
			break;
		case 21:
			cost = 10;
			break;
		case 22:
			cost = 75;
			break;
		case 23:
			cost = 40;
			break;
		case 24:
			cost = 30;
			break;
		case 25:
			cost = 25;
			break;
		case 26:
			cost = 25;
			break;
		case 27:
			cost = 25;
			break;
		// Id 38 is listed after 27 because ids 28 to 37 have no cost and fall to the default; for
		// example GetChipCost(30) returns -1 even though GetChipName(30) returns "Triple Shot".
		case 38:
			cost = 50;
			break;
		// -1 marks an id with no cost, including the stat chips 2 to 7, 51 to 57 and 101 to 107.
		default:
			cost = -1;
			break;
		}

		return cost;
	}

	/// <summary>
	/// Returns a description string with embedded newline characters that break it into display
	/// lines, or an empty string for ids with no case.
	/// </summary>
	private string GetChipDesc(int id) {
		string desc = string.Empty;

		// Case order here does not follow id order; the switch matches by value, so moving cases
		// around does not change any result.
		switch (id) {
		case 1:
			desc = "+7 Movement speed for 20 seconds.";
			break;
		case 8:
			// Ids 8 and 19 describe the same rotating blades; 19 differs only in scaling with
			// twice the Strength.
			desc = "Summon massive blades of energy that rotate around you\nfor 20 seconds. Damage scales with Strength.";
			break;
		case 9:
			desc = "Dash towards the mouse cursor, shooting a ball of\nenergy in the opposite direciton. Damage scales with\nStrength.";
			break;
		case 10:
			desc = "Next attack with a Gun or Cannon will fire 3\nprojectiles.";
			break;
		case 11:
			desc = "Summon Atalanta's Eye at the mouse cursor. All\nGun or Cannon projectiles that pass through will deal\nbonus damage. Scales with Dexterity.";
			break;
		case 12:
			desc = "Throw a Plasma Gadget towards mouse cursor.\nIt explodes after a short duration. Scales with Tech.";
			break;
		case 13:
			desc = "Summon a small turret that fires towards your\ncursor. Scales with Tech.";
			break;
		case 14:
			desc = "Conjure a ball of fire that hurls towards the\nmouse cursor. Scales with Magic.";
			break;
		case 15:
			desc = "A bolt of lightning deals damage in a vertical\npillar. Scales with Magic.";
			break;
		case 16:
			// The ward lasts as many seconds as the Faith stat, so Faith 12 gives 12 seconds and
			// 12 HP healed per ally in range.
			desc = "Summon a Healing Ward at your location, healing allies\n1HP per second. Duration is equal to your Faith\nstat.";
			break;
		case 17:
			// Shield reduction is Faith divided by four, capped at 25; for example Faith 60 gives
			// 15, while Faith 120 would give 30 but is capped to 25.
			desc = "All nearby allies gain a bubble shield for 20 seconds,\nReducing the next hit by 1/4th of your Faith stat.\nDamage reduction caps at 25.";
			break;
		case 18:
			desc = "Double your STR for 15 seconds.";
			break;
		case 19:
			desc = "Summon massive blades of energy that rotate around you\nfor 20 seconds. Damage scales with 2x Strength.";
			break;
		case 20:
			desc = "Fire a huge beam that scales with 5x DEX.";
			break;
		case 21:
			desc = "When equipped with a gun or cannon, gain 15 Movement\nspeed, 15 dash speed, and 25% chance to nullify damage\nfor 20 seconds.";
			break;
		case 22:
			desc = "Summon a Quadracopter that shoots 15 projectiles. Scales with 3x TEC.";
			break;
		case 23:
			desc = "Summon 20 Plasma Grenades over 10 seconds.";
			break;
		case 24:
			desc = "Shoot a fast fireball that ricochets around your mouse\ncursor for 15 seconds. Scales with MAG.";
			break;
		case 25:
			desc = "Recover 70 Mana over 35 seconds.";
			break;
		case 26:
			desc = "Summon a Healing Augur at your location, healing allies\n2HP per second. Duration is equal to your Faith\nstat.";
			break;
		case 27:
			// For example FTH 30 gives a duration of 5.
			desc = "All nearby allies gain a prism shield that nullifies all\nincoming status effects. Duration is equal to FTH/6.";
			break;
		// Ids 28 to 37, 1's tier mates 51 and 101, and every id outside the listed cases return an
		// empty description.
		case 38:
			desc = "Darkfire rotates around you for 20 seconds. Damage\nscales with MAG+VIT.";
			break;
		// Stat chips use a flat bonus per tier: +3 for ids 2 to 7, +7 for 52 to 57 and +15 for 102
		// to 107, always in the order Vitality, Strength, Dexterity, Tech, Intelligence, Faith.
		case 2:
			desc = "+3 Vitality";
			break;
		case 3:
			desc = "+3 Strength";
			break;
		case 4:
			desc = "+3 Dexterity";
			break;
		case 5:
			desc = "+3 Tech";
			break;
		case 6:
			desc = "+3 Intelligence";
			break;
		case 7:
			desc = "+3 Faith";
			break;
		case 52:
			desc = "+7 Vitality";
			break;
		case 53:
			desc = "+7 Strength";
			break;
		case 54:
			desc = "+7 Dexterity";
			break;
		case 55:
			desc = "+7 Tech";
			break;
		case 56:
			desc = "+7 Intelligence";
			break;
		case 57:
			desc = "+7 Faith";
			break;
		case 102:
			desc = "+15 Vitality";
			break;
		case 103:
			desc = "+15 Strength";
			break;
		case 104:
			desc = "+15 Dexterity";
			break;
		case 105:
			desc = "+15 Tech";
			break;
		case 106:
			desc = "+15 Intelligence";
			break;
		case 107:
			desc = "+15 Faith";
			break;
		}
		
		return desc;
	}

	/// <summary>
	/// Returns the enemy's display name for ids 1 to 37, with no gaps in that range, and an empty
	/// string for any other id.
	/// </summary>
	private string GetEnemyName(int id) {
		string name = string.Empty;

		switch (id) {
		case 1:
			name = "Shmoo";
			break;
		case 2:
			name = "Eyepod";
			break;
		case 3:
			name = "Dunebug";
			break;
		case 4:
			name = "Worm";
			break;
		case 5:
			name = "Wasp";
			break;
		case 6:
			name = "Urugorak";
			break;
		case 7:
			name = "Sluglord";
			break;
		case 8:
			name = "Slugmother";
			break;
		case 9:
			name = "Chamcham";
			break;
		case 10:
			name = "Rhinobug";
			break;
		case 11:
			name = "Hivemind";
			break;
		case 12:
			name = "Glibglob";
			break;
		case 13:
			name = "Slime";
			break;
		case 14:
			name = "Rock Spider";
			break;
		case 15:
			name = "Sploopy";
			break;
		case 16:
			name = "Rock Scarab";
			break;
		case 17:
			name = "Shroom";
			break;
		case 18:
			name = "Blue Shroom";
			break;
		case 19:
			name = "Shroom Bully";
			break;
		case 20:
			name = "Relicfish";
			break;
		case 21:
			name = "Ancient Guard";
			break;
		case 22:
			name = "Ancient Beast";
			break;
		case 23:
			name = "Roach";
			break;
		case 24:
			name = "Ancient Golem";
			break;
		case 25:
			name = "Squirm";
			break;
		case 26:
			name = "Plague Caster";
			break;
		case 27:
			name = "Glitterbug";
			break;
		case 28:
			name = "Plaguebeast";
			break;
		case 29:
			name = "Space Pirate";
			break;
		case 30:
			name = "Wicked";
			break;
		case 31:
			name = "Wisp";
			break;
		case 32:
			name = "Yeti";
			break;
		case 33:
			name = "Mammoth";
			break;
		case 34:
			name = "Wyvern";
			break;
		case 35:
			name = "Lava Blob";
			break;
		case 36:
			name = "Fire Slime";
			break;
		case 37:
			name = "Lava Dragon";
			break;
		}

		return name;
	}
	#endregion	
}
