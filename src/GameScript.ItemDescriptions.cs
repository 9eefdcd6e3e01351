/*
 * Maps integer ids to display text for the partial GameScript class: item descriptions, race
 * names, augment names and uniform names. Each lookup is one switch that writes into a local
 * string and returns it. None of them reads or changes any field, so they can be called in any
 * order and as often as needed. Item descriptions put newline characters inside the strings to
 * break the text into short lines. The first forty loot ids build their text from the id instead
 * of using a fixed string. Ids that no case covers give an empty string, except in the race
 * lookup, which gives "???".
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Returns the description text for an item id. Loot ids 1 to 40 compute a tier from the id,
    /// and every other listed id gets a fixed string. Ids with no case reach the default and give
    /// an empty string, the same as id 0. These include the gaps 75 to 85, 92 to 100, 141 to 200,
    /// 225 to 999, 1006 to 2500, 2546 to 2599, anything from 2612 up, and negative values. A caller
    /// therefore cannot tell an unknown id from a blank one by the result alone.
    /// </summary>
    string GetItemDesc(int id)
    {
        // desc has no initializer, but every case, including the default, assigns it before the
        // break, so the variable is definitely assigned at the return.
        string desc;
        switch (id)
        {
            // Id 0 is listed on its own yet returns the same empty string as the default branch,
            // so removing this case would not change the result.
            case 0:
                desc = "";
                break;
            // Ids 1 to 10 share one case body through stacked labels. The formula below turns them
            // into tiers 1 to 10: id 1 gives (0 % 10) + 1 = 1 and id 10 gives (9 % 10) + 1 = 10.
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                // The outer parentheses make the tier add up before it is joined to the text.
                // Without them, + would join left to right: for id 3, "TIER: " + 2 + 1 would
                // render "TIER: 21" instead of "TIER: 3".
                desc = "LOOT - ORE\nTIER: " + ((id - 1) % 10 + 1);
                break;
            // The same formula is reused for each block of ten, and the modulo restarts the tier
            // count in every category. Id 13 gives (12 % 10) + 1 = 3.
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
                // For plants, id 11 gives (10 % 10) + 1 = 1 and id 20 gives (19 % 10) + 1 = 10, so
                // every category spans exactly tiers 1 to 10.
                desc = "LOOT - PLANT\nTIER: " + ((id - 1) % 10 + 1);
                break;
            // Monster parts follow the same pattern: id 21 gives (20 % 10) + 1 = 1 and id 30 gives
            // (29 % 10) + 1 = 10.
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
                desc = "LOOT - MONSTER PART\nTIER: " + ((id - 1) % 10 + 1);
                break;
            // Bugs are the last computed block. Id 37 gives (36 % 10) + 1 = 7, and any id above 40
            // leaves the formula behind for fixed text.
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
                desc = "LOOT - BUG\nTIER: " + ((id - 1) % 10 + 1);
                break;
            // From 41 on, each item has its own fixed text. Quest entries name the character the
            // item belongs to.
            case 41:
                desc = "Use this to acquire\nthe Darkfire Combat\nChip.";
                break;
            // Ids 42 and 43 use the same wording and differ only in the character named, so a new
            // document item would follow this pattern with its own case.
            case 42:
                desc = "QUEST ITEM\nReturn this document\nto Roland.";
                break;
            case 43:
                desc = "QUEST ITEM\nReturn this document\nto Effie.";
                break;
            // The portal items 44, 48, 55 and 74 all share the "Grants 3 portal uses" wording and
            // differ only in destination. Id 74 breaks the line at a different point from the
            // others.
            case 44:
                desc = "Grants 3 portal uses\nto Forbidden Arena.";
                break;
            case 45:
                desc = "QUEST ITEM\nGive to Captain Atlas.";
                break;
            case 46:
                desc = "QUEST ITEM\nActivate near Captain\nAtlas.";
                break;
            case 47:
                desc = "Use for a random\nmessage and animation.";
                break;
            case 48:
                desc = "Grants 3 portal uses\nto Old Earth.";
                break;
            // Ids 49 and 59 both describe tokens used for purchases; only the first line of each
            // differs.
            case 49:
                desc = "Symbol of experience.\nUsed for purchasing\nspecial items.";
                break;
            case 50:
                desc = "Consume to gain a\nrandom amount of\nEXP.";
                break;
            case 51:
                desc = "A unique form of\ncurrency.";
                break;
            case 52:
                desc = "The Galaxy's primary\nform of currency.";
                break;
            case 53:
                desc = "Alchemy gone wrong.";
                break;
            // Ids 54 and 58 both describe opening for a random gift, and 58 adds the word epic.
            case 54:
                desc = "Open to get a random\ngift!";
                break;
            case 55:
                desc = "Grants 3 portal uses\nto Mech City.";
                break;
            case 56:
                desc = "Use to sacrifice\nyourself & unlock a\npowerful being.";
                break;
            case 57:
                desc = "Pieces of scrap.\nUsed to build things.";
                break;
            case 58:
                desc = "Open to get a random\nepic gift!";
                break;
            case 59:
                desc = "Symbol of vast wealth.\nUsed for purchasing\nspecial items.";
                break;
            // Consumables 60 to 73 state their restore amounts as numbers inside the text, so the
            // text changes only here if the effect changes elsewhere.
            case 60:
                desc = "Restores 2 HP.";
                break;
            case 61:
                desc = "Restores 5 Mana.";
                break;
            case 62:
                desc = "Restores 10 Stamina.";
                break;
            case 63:
                desc = "Restores Droid Fuel.";
                break;
            case 64:
                desc = "Reduce Poison by\n50%.";
                break;
            case 65:
                desc = "Restores 5 HP.";
                break;
            case 66:
                desc = "Restores 15 Mana.";
                break;
            case 67:
                desc = "Restores 30 Stamina.";
                break;
            case 68:
                desc = "Reduces Frost.";
                break;
            case 69:
                desc = "Reduces Heat.";
                break;
            case 70:
                desc = "Restores 12 Health.";
                break;
            case 71:
                desc = "Restores 30 Mana.";
                break;
            case 72:
                desc = "Restores 100 Stamina.";
                break;
            // Id 73 repeats the combined amounts of ids 70, 71 and 72: 12 Health, 30 Mana and 100
            // Stamina.
            case 73:
                desc = "Restores 12 Health,\n30 Mana, and 100\nStamina.";
                break;
            case 74:
                desc = "Grants 3 portal uses to\nThe Cathedral.";
                break;
            // Ids 86 to 88 share one text by falling through stacked case labels, and ids 89 to 91
            // share another.
            case 86:
            case 87:
            case 88:
                desc = "Used to forge\nPrisms at Mech city.";
                break;
            case 89:
            case 90:
            case 91:
                desc = "Used to forge Ultimate\nGear at Mech City.";
                break;
            // Token tiers follow the last digit of the id: 101, 111 and 121 give tier 1, and 110,
            // 120 and 130 give tier 10. One case body therefore covers three ids.
            case 101:
            case 111:
            case 121:

                desc = "Tier 1.\nA shiny Token. Used\nto forge items.";
                break;
            case 102:
            case 112:
            case 122:
                desc = "Tier 2.\nA shiny Token. Used\nto forge items.";
                break;
            case 103:
            case 113:
            case 123:
                desc = "Tier 3.\nA shiny Token. Used\nto forge items.";
                break;
            case 104:
            case 114:
            case 124:
                desc = "Tier 4.\nA shiny Token. Used\nto forge items.";
                break;
            case 105:
            case 115:
            case 125:
                desc = "Tier 5.\nA shiny Token. Used\nto forge items.";
                break;
            case 106:
            case 116:
            case 126:
                desc = "Tier 6.\nA shiny Token. Used\nto forge items.";
                break;
            case 107:
            case 117:
            case 127:
                desc = "Tier 7.\nA shiny Token. Used\nto forge items.";
                break;
            case 108:
            case 118:
            case 128:
                desc = "Tier 8.\nA shiny Token. Used\nto forge items.";
                break;
            case 109:
            case 119:
            case 129:
                desc = "Tier 9.\nA shiny Token. Used\nto forge items.";
                break;
            case 110:
            case 120:
            case 130:
                desc = "Tier 10.\nA shiny Token. Used\nto forge items.";
                break;
            // Ids 131 to 140 repeat the same tier texts but as separate one-id cases. For example,
            // 131 returns the same string as 101, 111 and 121.
            case 131:
                desc = "Tier 1.\nA shiny Token. Used\nto forge items.";
                break;
            case 132:
                desc = "Tier 2.\nA shiny Token. Used\nto forge items.";
                break;
            case 133:
                desc = "Tier 3.\nA shiny Token. Used\nto forge items.";
                break;
            case 134:
                desc = "Tier 4.\nA shiny Token. Used\nto forge items.";
                break;
            case 135:
                desc = "Tier 5.\nA shiny Token. Used\nto forge items.";
                break;
            case 136:
                desc = "Tier 6.\nA shiny Token. Used\nto forge items.";
                break;
            case 137:
                desc = "Tier 7.\nA shiny Token. Used\nto forge items.";
                break;
            case 138:
                desc = "Tier 8.\nA shiny Token. Used\nto forge items.";
                break;
            case 139:
                desc = "Tier 9.\nA shiny Token. Used\nto forge items.";
                break;
            case 140:
                desc = "Tier 10.\nA shiny Token. Used\nto forge items.";
                break;
            // Ids 201 to 224 each have their own case, but all return the same gear mod text.
            case 201:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 202:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 203:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 204:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 205:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 206:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 207:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 208:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 209:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 210:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 211:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 212:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 213:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 214:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 215:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 216:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 217:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 218:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 219:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 220:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 221:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 222:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 223:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            case 224:
                desc = "GEAR MOD\nAttach to weapons\nand armor in Mech City.";
                break;
            // Ids 1000 to 1005 all return the same text; the text starts its second line with a
            // space.
            case 1000:
                desc = "Whoa a Droid!\n So cool.";
                break;
            case 1001:
                desc = "Whoa a Droid!\n So cool.";
                break;
            case 1002:
                desc = "Whoa a Droid!\n So cool.";
                break;
            case 1003:
                desc = "Whoa a Droid!\n So cool.";
                break;
            case 1004:
                desc = "Whoa a Droid!\n So cool.";
                break;
            case 1005:
                desc = "Whoa a Droid!\n So cool.";
                break;
            // Card ids 2501 to 2545 fall through to one shared text. Ids just outside this run,
            // such as 2500 or 2546, get the empty default.
            case 2501:
            case 2502:
            case 2503:
            case 2504:
            case 2505:
            case 2506:
            case 2507:
            case 2508:
            case 2509:
            case 2510:
            case 2511:
            case 2512:
            case 2513:
            case 2514:
            case 2515:
            case 2516:
            case 2517:
            case 2518:
            case 2519:
            case 2520:
            case 2521:
            case 2522:
            case 2523:
            case 2524:
            case 2525:
            case 2526:
            case 2527:
            case 2528:
            case 2529:
            case 2530:
            case 2531:
            case 2532:
            case 2533:
            case 2534:
            case 2535:
            case 2536:
            case 2537:
            case 2538:
            case 2539:
            case 2540:
            case 2541:
            case 2542:
            case 2543:
            case 2544:
            case 2545:
                desc = "A rare card.\nCan be placed\nin your ship.";
                break;
            // Badge ids 2600 to 2611 share one text, and 2612 and above fall to the default.
            case 2600:
            case 2601:
            case 2602:
            case 2603:
            case 2604:
            case 2605:
            case 2606:
            case 2607:
            case 2608:
            case 2609:
            case 2610:
            case 2611:
                desc = "A prestigious badge.\nCan be placed in your\nship for decoration.";
                break;
            // Any id that no case lists ends here with an empty string and no error.
            default:
                desc = "";
                break;
        }
        return desc;
    }

    /// <summary>
    /// Returns a race name for an index. Indices 0 to 35 each have a name. Cases 36 to 48 are
    /// listed but assign nothing, so they return the empty initial value. Any other index,
    /// including negatives, reaches the default and returns "???".
    /// </summary>
    string GetRaceName(int a)
    {
        // This initializer is the result for cases 36 to 48, which set nothing, so changing it
        // changes what those indices return.
        string name = "";
        switch(a)
        {
            case 0:
                name = "Wanderer";
                break;
            case 1:
                name = "Royalite";
                break;
            case 2:
                name = "Centurion";
                break;
            case 3:
                name = "Illuminate";
                break;
            case 4:
                name = "Shlaami";
                break;
            case 5:
                name = "Fishfolk";
                break;
            case 6:
                name = "Gekko";
                break;
            case 7:
                name = "Nomad";
                break;

            case 8:
                name = "Deathrazor";
                break;
            case 9:
                name = "Hiveling";
                break;
            case 10:
                name = "Ancient";
                break;
            case 11:
                name = "Lightsworn";
                break;
            case 12:
                name = "Drifter";
                break;
            case 13:
                name = "Goblin";
                break;
            case 14:
                name = "Swampfolk";
                break;
            case 15:
                name = "Tiki";
                break;

            case 16:
                name = "Titan";
                break;
            case 17:
                name = "Trogon";
                break;
            case 18:
                name = "Scaled";
                break;
            case 19:
                name = "Florbgon";
                break;
            case 20:
                name = "Oompa";
                break;
            case 21:
                name = "Wizened";
                break;
            case 22:
                name = "Necro";
                break;
            case 23:
                name = "Golem";
                break;

            case 24:
                name = "Avalancher";
                break;
            case 25:
                name = "Boogoo";
                break;
            case 26:
                name = "Afflicted";
                break;
            case 27:
                name = "Runefolk";
                break;
            case 28:
                name = "Overseer";
                break;
            case 29:
                name = "Bunyip";
                break;
            case 30:
                name = "Infernal";
                break;
            case 31:
                name = "Worg";


			    break;
			case 32:
	            name = "Broccolite";
	            break;
			case 33:
	            name = "Ironclad";
	            break;
			case 34:
	            name = "Savior";
	            break;
			case 35:
				name = "Phantom";
    			break;
            // Cases 36 to 48 contain only a break, so name keeps its initial empty string. To give
            // one of these indices a name, assign name before its break.
            case 36:

                break;
            case 37:

                break;
            case 38:

                break;
            case 39:

                break;
            case 40:

                break;
            case 41:

                break;
            case 42:

                break;
            case 43:

                break;
            case 44:

                break;
            case 45:

                break;
            case 46:

                break;
            case 47:

                break;
            case 48:

                break;
            // Only the default sets "???". An empty result therefore means an index from 36 to 48,
            // and "???" means one outside 0 to 48.
            default:
                name = "???";
                break;
        }
        return name;
    }

    /// <summary>
    /// Returns an augment name for an index. Index 0 maps to "Nothing" and 1 to 23 map to names.
    /// Cases 24 to 48 assign nothing, and there is no default. Those indices, and any index outside
    /// 0 to 48, all return the empty initial value.
    /// </summary>
    string GetAugmentName(int a)
    {
        // This initializer is the result for every index that gets no assignment. An empty result
        // covers both listed but empty cases and unknown indices, while index 0 returns the word
        // "Nothing" instead.
        string name = "";
        switch (a)
        {
            case 0:
                name = "Nothing";
                break;
            case 1:
                name = "Crusader Hat";
                break;
            case 2:
                name = "Rogue Bandana";
                break;
            case 3:
                name = "Berserker Scarf";
                break;
            case 4:
                name = "Mage Hat";
                break;
            case 5:
                name = "Crown";
                break;
            case 6:
                name = "Shmoo Hat";
                break;
            case 7:
                name = "Glibglob Hat";
                break;

            case 8:
                name = "Beats by Boizu";
                break;
            case 9:
                name = "Eyepod Hat";
                break;
            case 10:
                name = "Slime Hat";
                break;
            case 11:
                name = "Mech City Beanie";
                break;
            case 12:
                name = "Lucky Pumpkin";
                break;
            case 13:
                name = "Eye Gadget";
                break;
            case 14:
                name = "Baby Sliver";
                break;
            case 15:
                name = "Oculus Goggles";

                break;
            case 16:
                name = "Chamcham Hat";
                break;
            case 17:
                name = "Demon Horns";
                break;
            case 18:
                name = "Forsaker Mask";
                break;
            case 19:
                name = "Shroom Hat";
                break;
            case 20:
                name = "Halo";
                break;
            case 21:
                name = "Creator Mask";
                break;
            case 22:
                name = "Rebellion Headpiece";
                break;
            case 23:
                name = "Gas Mask";

                break;

            // From 24 to 48 each case only breaks. Adding an augment means assigning name in the
            // matching case, or adding a case beyond 48, since no default catches the rest.
            case 24:

                break;
            case 25:

                break;
            case 26:

                break;
            case 27:

                break;
			case 28:

                break;
			case 29:

                break;
			case 30:

                break;
			case 31:

                break;
			case 32:

                break;
			case 33:

                break;
			case 34:

                break;
			case 35:

                break;
			case 36:

                break;
			case 37:

                break;
			case 38:

                break;
			case 39:

                break;
			case 40:

                break;
			case 41:

                break;
			case 42:

                break;
			case 43:

                break;
			case 44:

                break;
			case 45:

                break;
			case 46:

                break;
			case 47:

                break;
			case 48:

                break;


        }

        // The single return point gives back whatever the switch assigned, or the empty string if
        // no case matched or the case was empty.
        return name;
    }

    /// <summary>
    /// Returns a uniform name for an index. Indices 0 to 23 are named. Cases 24 to 48 assign
    /// nothing and there is no default, so those and all other indices return the empty initial
    /// value.
    /// </summary>
    string GetUniformName(int a)
    {
        // Empty is the result for any index without an assignment, including index values above 48
        // or below 0.
        string name = "";
        switch (a)
        {
            case 0:
                name = "Fleet Cadet";
                break;
            case 1:
                name = "Hero";
                break;
            case 2:
                name = "Scholar";
                break;
            case 3:
                name = "Explorer";
                break;
            case 4:
                name = "Pyromancer";
                break;
            case 5:
                name = "Fairy";
                break;
            case 6:
                name = "Seer";
                break;
            case 7:
                name = "Soldier";
                break;

            case 8:
                name = "Blacksmith";
                break;
            case 9:
                name = "President";
                break;
            case 10:
                name = "Gadget Worker";
                break;
            case 11:
                name = "Minister";
                break;
            case 12:
                name = "Antihero";
                break;
            case 13:
                name = "Dirtmage";
                break;
            case 14:
                name = "Beehive";
                break;
            case 15:
                name = "Monster Trainer";
                break;

            case 16:
                name = "Scientist";
                break;
            case 17:
                name = "Crusader";
                break;
            case 18:
                name = "Echo";
                break;
            case 19:
                name = "Metalgear";
                break;

            case 20:
                name = "Pheonix";
                break;
            case 21:
                name = "Cobalt Mage";
                break;
            case 22:
                name = "Peasant";
                break;
            case 23:
                name = "Overworld";

                break;

            // Cases 24 to 48 only break. A new uniform is named by assigning name inside one of
            // these cases.
            case 24:

                break;
            case 25:

                break;
            case 26:

                break;
            case 27:

                break;
			case 28:

                break;
			case 29:

                break;
			case 30:

                break;
			case 31:

                break;
			case 32:

                break;
			case 33:

                break;
			case 34:

                break;
			case 35:

                break;
			case 36:

                break;
			case 37:

                break;
			case 38:

                break;
			case 39:

                break;
			case 40:

                break;
			case 41:

                break;
			case 42:

                break;
			case 43:

                break;
			case 44:

                break;
			case 45:

                break;
			case 46:

                break;
			case 47:

                break;
			case 48:

                break;
        }

        return name;
    }

}
