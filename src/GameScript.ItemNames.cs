/*
 * Turns a numeric item id into the display name shown for it, through one private lookup method on
 * the partial GameScript MonoBehaviour. The method reads no fields and changes no state. It can
 * therefore be called at any time and in any order from any member of GameScript, and the same id
 * always gives the same string. Ids are grouped into numbered bands by kind: materials and
 * consumables below 100, equipment in the hundreds, and blocks, cards and badges from 2000 up. Ids
 * that the switch does not list, and a few listed reserved ids, come back as an empty string
 * rather than null or an exception.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {

    /// <summary>
    /// Looks up id in a single switch and returns the name written for the first matching label.
    /// There is no table, cache or computed fallback, so the name for a new id has to be added as a
    /// case here. The result is never null: unknown, zero and negative ids all reach the default
    /// branch and yield string.Empty. For example, GetItemName(4) returns "Zephyr", while
    /// GetItemName(7) and GetItemName(-1) both fall through to the default and return an empty
    /// string. Because the method is private, only GameScript members can call it.
    /// </summary>
    private string GetItemName(int id)
    {
        // Every case label is a compile-time constant, and C# rejects two identical labels in one
        // switch, so each id can map to at most one name. Two different ids may still return the
        // same text. Cases are written in ascending id order within each band, but the result does
        // not depend on that order.
        switch (id)
        {
            // Item Gems
            case 1:
                // Ids 1 through 6 form the first material band, and 7 to 10 are not listed, so
                // they return an empty string. The food, loot and bug bands below follow the same
                // shape at 11-16, 21-26 and 31-36, each with exactly six entries whose units digit
                // runs from 1 to 6.
                return "Planet Stone";
            case 2:
                return "Orichalcum";
            case 3:
                return "Galacticite";
            case 4:
                return "Zephyr";
            case 5:
                return "Flamethyst";
            case 6:
                return "Existence Gem";

            // Food
            case 11:
                // As in the band above, only the ids ending 1 to 6 are named, and 17 to 20 fall to
                // the default. These ids line up with the emblem ids 111-116 further down, where
                // each emblem name echoes a word of the food name at the id 100 lower. For
                // example, 113 "Seed Emblem" echoes 13 "Spicy Seed".
                return "Tasty Herb";
            case 12:
                return "Glowshroom";
            case 13:
                return "Spicy Seed";
            case 14:
                return "Star Fruit";
            case 15:
                return "Aether Bulb";
            case 16:
                return "Chaos Leaf";

            // Loot
            case 21:
                // Each loot name here has an emblem counterpart at the id 100 higher. For example,
                // 24 "Beast Heart" pairs with 124 "Beast Emblem", and 26 "Ectoplasm" pairs with
                // 126 "Ectoplasm Emblem".
                return "Creature Eyeball";
            case 22:
                return "Monster Claw";
            case 23:
                return "Chitin Fragment";
            case 24:
                return "Beast Heart";
            case 25:
                return "Shiny Scale";
            case 26:
                return "Ectoplasm";

            // Bug Catch
            case 31:
                // This is the last of the six-entry bands. Ids 37 to 40 are not listed, and 41
                // starts a longer band with no gap before it.
                return "Flutterfly";
            case 32:
                return "Dung Beetle";
            case 33:
                return "Ghast Bug";
            case 34:
                return "Thunderworm";
            case 35:
                return "Glowfly";
            case 36:
                return "Plasma Moth";

            // Quest Items
            case 41:
                // This band runs without gaps from 41 to 59 and continues straight into the next
                // band at 60, so every id from 41 to 74 has a name. Each of these numbers is
                // already taken, and a repeated case label will not compile, so a new entry needs
                // an id outside that run.
                return "Darkfire Scroll";
            case 42:
                return "Ruined Clue";
            case 43:
                return "Starlight Treaty";
            case 44:
                return "Arena Ticket";
            case 45:
                return "Magicite";
            case 46:
                return "Aethercrystal";
            case 47:
                return "Platinum Badge";
            case 48:
                return "Remembrance Ticket";
            case 49:
                return "Champion Badge";
            case 50:
                return "Glob of Aether";
            case 51:
                return "World Fragment";
            case 52:
                return "Credit";
            case 53:
                return "Ashen Dust";
            case 54:
                return "Mystery Gift";
            case 55:
                return "Ion Ticket";
            case 56:
                return "Lightsworn Crystal";
            case 57:
                return "Scrap Metal";
            case 58:
                return "Quest Prize";
            case 59:
                return "Wealth Trophy";

            // Medicine
            case 60:
                // Ids 60 to 74 are contiguous. The numbered packs step by five: Health Pack I, II
                // and III sit at 60, 65 and 70, and the Mana and Energy packs use the same stride
                // at 61/66/71 and 62/67/72. Ids 75 through 85 are not listed and return an empty
                // string.
                return "Health Pack I";
            case 61:
                return "Mana Pack I";
            case 62:
                return "Energy Pack I";
            case 63:
                return "Droid Fuel";
            case 64:
                return "Anti-Poison";
            case 65:
                return "Health Pack II";
            case 66:
                return "Mana Pack II";
            case 67:
                return "Energy Pack II";
            case 68:
                return "Anti-Frost";
            case 69:
                return "Anti-Heat";
            case 70:
                return "Health Pack III";
            case 71:
                return "Mana Pack III";
            case 72:
                return "Energy Pack III";
            case 73:
                return "Elixir";
            case 74:
                return "Aetherdew";

            // Gems
            case 86:
                // Ids 86-88 hold three shard names, and 89-91 hold prism names with the same three
                // prefixes in the same order. A shard and its prism are therefore exactly 3 apart,
                // as with 86 "Aetherlite Shard" and 89 "Aetherlite Prism".
                return "Aetherlite Shard";
            case 87:
                return "Darkened Shard";
            case 88:
                return "Omega Shard";
            case 89:
                return "Aetherlite Prism";
            case 90:
                return "Darkened Prism";
            case 91:
                return "Omega Prism";
            // Ids 92 through 100 share one empty-string body by stacking labels, which C# allows
            // because the stacked sections have no statements of their own. They return the same
            // value as the default branch, so a caller cannot tell these listed ids from ids that
            // are not listed at all.
            case 92:
            case 93:
            case 94:
            case 95:
            case 96:
            case 97:
            case 98:
            case 99:
            case 100:
                return string.Empty;

            // Emblem Switch
            case 101:
                // Emblem ids are the material ids above plus 100, with the same gaps. Ids 101-106,
                // 111-116, 121-126 and 131-136 are named, while ids such as 107-110 return an
                // empty string. For example, 102 gives "Orichalcum Emblem" to match 2
                // "Orichalcum", and 125 gives "Shiny Emblem" beside 25 "Shiny Scale". Ids 137 to
                // 200 are not listed.
                return "Planet Emblem";
            case 102:
                return "Orichalcum Emblem";
            case 103:
                return "Galacticite Emblem";
            case 104:
                return "Zephyr Emblem";
            case 105:
                return "Flame Emblem";
            case 106:
                return "Existence Emblem";
            case 111:
                return "Herb Emblem";
            case 112:
                return "Shroom Emblem";
            case 113:
                return "Seed Emblem";
            case 114:
                return "Star Emblem";
            case 115:
                return "Aether Emblem";
            case 116:
                return "Chaos Emblem";
            case 121:
                return "Eyeball Emblem";
            case 122:
                return "Claw Emblem";
            case 123:
                return "Fragment Emblem";
            case 124:
                return "Beast Emblem";
            case 125:
                return "Shiny Emblem";
            case 126:
                return "Ectoplasm Emblem";
            case 131:
                return "Flutterfly Emblem";
            case 132:
                return "Beetle Emblem";
            case 133:
                return "Ghast Emblem";
            case 134:
                return "Thunderworm Emblem";
            case 135:
                return "Glowfly Emblem";
            case 136:
                return "Plasma Emblem";

            // Item Perks
            case 201:
                // Perk names run without gaps from 201 to 224. Unlike the other bands, they are
                // single run-together words ending in a plus sign, such as "CritRate+", with no
                // spaces. Any code that shows or compares these strings receives them exactly in
                // this form. Ids 225 to 299 return an empty string.
                return "BonusVIT+";
            case 202:
                return "BonusSTR+";
            case 203:
                return "BonusDEX+";
            case 204:
                return "BonusTEC+";
            case 205:
                return "BonusMAG+";
            case 206:
                return "BonusFTH+";
            case 207:
                return "ResistHeat+";
            case 208:
                return "ResistFrost+";
            case 209:
                return "ResistPoison+";
            case 210:
                return "ProjectileRange+";
            case 211:
                return "CritRate+";
            case 212:
                return "CritDmg+";
            case 213:
                return "HealthRegen+";
            case 214:
                return "ManaRegen+";
            case 215:
                return "StaminaRegen+";
            case 216:
                return "MoveSpeed+";
            case 217:
                return "DashSpeed+";
            case 218:
                return "JumpHeight+";
            case 219:
                return "OreHarvest+";
            case 220:
                return "PlantHarvest+";
            case 221:
                return "MonsterDrops+";
            case 222:
                return "BugHarvest+";
            case 223:
                return "ExpBoost+";
            case 224:
                return "CreditBoost+";

            // Sword
            case 300:
                // Each weapon kind owns a block of 50 ids: swords 300-349, lances 350-399, guns
                // 400-449, cannons 450-499, gauntlets 500-549 and staves 550-599. In the sword
                // block the named ids are 300-305, 312-329 and 345-349. Ids such as 306-311 and
                // 330-344 are not listed and return an empty string.
                return "Aetherblade";
            case 301:
                return "Bolt Edge";
            case 302:
                return "Colossus";
            case 303:
                return "Doomguard";
            case 304:
                return "Gadget Saber";
            case 305:
                return "Ragnarok";
            case 312:
                return "Magemasher";
            case 313:
                return "Fractured Soul";
            case 314:
                return "Arcwind";
            case 315:
                return "Trigoddess";
            case 316:
                return "Flamberge";
            case 317:
                return "Key of Hearts";
            case 318:
                return "Excalibur";
            case 319:
                return "Zweihander";
            case 320:
                return "Heaven's Cloud";
            case 321:
                return "Death Exalted";
            case 322:
                return "Dark Messenger";
            case 323:
                return "Ruin";
            case 324:
                return "Claymore";
            case 325:
                return "Forgeblade";
            case 326:
                return "Lost Voice";
            case 327:
                return "Valflame";
            case 328:
                return "Helswath";
            case 329:
                return "Awakened Force";
            case 345:
                // The top five sword ids, 345-349, form a separate group that ends with the "4th
                // Age" entry at 349. A 4th Age name also fills the last slot of the lance, gun,
                // cannon, gauntlet and staff blocks, at 399, 449, 499, 549 and 599.
                return "Azazel's Blade";
            case 346:
                return "Ringabolt's Axe";
            case 347:
                return "Caius' Demonblade";
            case 348:
                return "Glitterblade";
            case 349:
                return "4th Age Sword";

            // Lance
            case 350:
                // Lance ids follow the sword layout shifted up by 50, with named groups at
                // 350-355, 362-379 and 397-399. The tail group has three ids here rather than the
                // five used for swords, so 380 through 396 all return an empty string.
                return "Aetherlance";
            case 351:
                return "Runelance";
            case 352:
                return "The Highwind";
            case 353:
                return "Gallatria's Spire";
            case 354:
                return "Abraxas";
            case 355:
                return "Cain's Lance";
            case 362:
                return "Galaxy Lance";
            case 363:
                return "World's End";
            case 364:
                return "Emblem Fates";
            case 365:
                return "Doombringer";
            case 366:
                return "Darkforce";
            case 367:
                return "World Reborn";
            case 368:
                return "King's Lance";
            case 369:
                return "Gungnir";
            case 370:
                return "Spirit Lance";
            case 371:
                return "Firestorm";
            case 372:
                return "Heartseeker";
            case 373:
                return "Longinus";
            case 374:
                return "Stormbringer";
            case 375:
                return "Devilsbane";
            case 376:
                return "Rampart Golem";
            case 377:
                return "Dragon Whisker";
            case 378:
                return "Vengeful Spirit";
            case 379:
                return "Dragoon Lance";
            case 397:
                return "Wallace's Lance";
            case 398:
                return "Urugorak's Tooth";
            case 399:
                return "4th Age Lance";

            // Gun
            case 400:
                // Guns are named at 400-407, 412-429 and 447-449. The opening group has eight
                // entries, two more than in the sword and lance blocks, so 406 and 407 are taken
                // while 408-411 are not.
                return "Aethergun Mk.IV";
            case 401:
                return "Arcfire";
            case 402:
                return "Frost";
            case 403:
                return "Vengeance";
            case 404:
                return "Judgement";
            case 405:
                return "Golden Eye";
            case 406:
                return "Thrasher";
            case 407:
                return "Athena XVI";
            case 412:
                return "Star Destroyer";
            case 413:
                return "Quicksilver";
            case 414:
                return "Repeater";
            case 415:
                return "Magma";
            case 416:
                return "Chaingun";
            case 417:
                return "Oblivion";
            case 418:
                return "Avalanche";
            case 419:
                return "Atma Weapon";
            case 420:
                return "Coldsnap";
            case 421:
                return "Sirius";
            case 422:
                return "Sonicsteel";
            case 423:
                return "Death Penalty";
            case 424:
                return "Fomalhaut";
            case 425:
                return "Cataclysm";
            case 426:
                return "Betrayer";
            case 427:
                return "Golden Suns";
            case 428:
                return "Cerberus";
            case 429:
                return "Poopmaker";
            case 447:
                return "Axelark's Blaster";
            case 448:
                return "Plaguesteel";
            case 449:
                return "4th Age Gun";

            // Cannon
            case 450:
                // Cannons use 450-457, 462-479 and 495-499. The entries at 496 and 497 are written
                // entirely in capitals. Every string is returned exactly as written, so any change
                // of case has to happen in the caller.
                return "Aethercannon";
            case 451:
                return "Typhoon IX";
            case 452:
                return "Auto Rifle";
            case 453:
                return "Viking XXVII";
            case 454:
                return "Bazooka";
            case 455:
                return "The Wyvern";
            case 456:
                return "Aqualung";
            case 457:
                return "Heat Cannon";
            case 462:
                return "Commando";
            case 463:
                return "Hypercannon";
            case 464:
                return "Missile RPG";
            case 465:
                return "Vorpal RPG";
            case 466:
                return "The Dominator";
            case 467:
                return "The Zapper";
            case 468:
                return "Stormcannon";
            case 469:
                return "The Machine";
            case 470:
                return "Volt Sniper";
            case 471:
                return "War-Forged Gun";
            case 472:
                return "Carbine";
            case 473:
                return "Gadget RPG";
            case 474:
                return "Tropic Thunder";
            case 475:
                return "Hand Cannon";
            case 476:
                return "Flak Cannon";
            case 477:
                return "Dragon Cannon";
            case 478:
                return "Flame Swathe";
            case 479:
                return "Wyvern Bone";
            case 495:
                return "Scheg's Bow";
            case 496:
                return "MEGA WEAPON";
            case 497:
                return "GALACTIC FLAMEBLASTER";
            case 498:
                return "Pirate Musket";
            case 499:
                return "4th Age Cannon";

            // Gauntlet
            case 500:
                // Gauntlets are named at 500-507, 512-529 and 546-549. This matches the eight-wide
                // opening group of guns and cannons and the eighteen-wide middle group shared by
                // every weapon block. The tail here is four ids long and ends at the 4th Age
                // entry.
                return "Mage Gauntlet";
            case 501:
                return "Soul Reaver";
            case 502:
                return "Flame Lash";
            case 503:
                return "Wolt's Thunder";
            case 504:
                return "Gaia's Gale";
            case 505:
                return "Decimator";
            case 506:
                return "Dargon Idol";
            case 507:
                return "Red Lightning";
            case 512:
                return "Mystic Arrow";
            case 513:
                return "Elementalizer";
            case 514:
                return "Flareblade";
            case 515:
                return "Ice Wall";
            case 516:
                return "Wrath Aura";
            case 517:
                return "Nether Torrent";
            case 518:
                return "Bolganone";
            case 519:
                return "Caius' Pyre";
            case 520:
                return "Elfire";
            case 521:
                return "Gafgard's Maelstrom";
            case 522:
                return "Maalurk Totem";
            case 523:
                return "Monk Gauntlet";
            case 524:
                return "Tornado";
            case 525:
                return "Airsplitter";
            case 526:
                return "Gruu's Talisman";
            case 527:
                return "Destruction Wave";
            case 528:
                return "Annihilation";
            case 529:
                return "Banana";
            case 546:
                return "Baalfog's Avalanche";
            case 547:
                return "Moloch's Wrath";
            case 548:
                return "Shroomhazzard";
            case 549:
                return "4th Age Gauntlet";

            // Staff
            case 550:
                // Staves are named at 550-555, 562-579 and 595-599, using the six-entry opening of
                // swords and lances. As in every weapon block, the middle group covers the ids
                // ending 12 to 29, so 562 through 579 all have names.
                return "Aetherstaff";
            case 551:
                return "Pyroclasm";
            case 552:
                return "Astra";
            case 553:
                return "Thornwall";
            case 554:
                return "Seraphim";
            case 555:
                return "Nirvana";
            case 562:
                return "Twilight Staff";
            case 563:
                return "Enigma";
            case 564:
                return "Summoner's Staff";
            case 565:
                return "Armageddon";
            case 566:
                return "Doomsayer";
            case 567:
                return "Merciless Gladiator";
            case 568:
                return "Bubblegum Staff";
            case 569:
                return "Cherry Blossom";
            case 570:
                return "The Whitemage";
            case 571:
                return "Vinewhip";
            case 572:
                return "Jungle King";
            case 573:
                return "Sage's Staff";
            case 574:
                return "Lightning Rod";
            case 575:
                return "Caster Sword";
            case 576:
                return "Seeker of Stars";
            case 577:
                return "Maelstrom";
            case 578:
                return "Darkness";
            case 579:
                return "The Blackmage";
            case 595:
                return "Dragonbolt's Mast";
            case 596:
                return "Plain Stick";
            case 597:
                return "Perceval's Wand";
            case 598:
                return "Hivemind Rod";
            case 599:
                return "4th Age Staff";

            // Shield
            case 600:
                // Shields start at 600 and follow the weapon pattern for 600-605 and 612-629, but
                // the tail is 646-648. The last shield id is therefore 648, and 649 to 699 are not
                // listed. Unlike the weapon blocks, the 4th Age entry is not at the top of the
                // range: it sits at 647, with 648 after it.
                return "Aethershield";
            case 601:
                return "Cadet Buckler";
            case 602:
                return "Aegis";
            case 603:
                return "Bolt Shield";
            case 604:
                return "Gallatria Sigil";
            case 605:
                return "Force Guard";
            case 612:
                return "Eagle Shield";
            case 613:
                return "Leader's Crest";
            case 614:
                return "Twilight Shield";
            case 615:
                return "Arc's Buckler";
            case 616:
                return "Soul Infusion";
            case 617:
                return "Supernova";
            case 618:
                return "Purifier";
            case 619:
                return "Oathkeeper";
            case 620:
                return "Tower Aegis";
            case 621:
                return "King's Crest";
            case 622:
                return "Champion Shield";
            case 623:
                return "Spiked Lightning";
            case 624:
                return "Blood Shield";
            case 625:
                return "Heater Shield";
            case 626:
                return "Fungi Shield";
            case 627:
                return "Sunlight";
            case 628:
                return "Blood Shield";
            case 629:
                return "Peacekeeper";
            case 646:
                return "Aether Shield";
            case 647:
                return "4th Age Shield";
            case 648:
                return "Scarab Shell";

            // Helmet: Site 1
            case 700:
                // Helmet ids span 700 to 786 in three bands. This first band runs without gaps
                // from 700 to 711. Its names pair with the first-band outfit names at the id 100
                // higher, as with 704 "Titan Helm" and 804 "Titan Armor".
                return "Recruit Helm";
            case 701:
                return "Dunerider Hood";
            case 702:
                return "Nautilus Helm";
            case 703:
                return "Vorpal Hood";
            case 704:
                return "Titan Helm";
            case 705:
                return "Isaac Helm";
            case 706:
                return "Ultrom Helm";
            case 707:
                return "Brute Helm";
            case 708:
                return "Yoshimitsu Helm";
            case 709:
                return "Ghost Helm";
            case 710:
                return "Vigilante Helm";
            case 711:
                return "Wraith Helm";

            // Helmet: Site 2
            case 712:
                // The three 4th Age helms at 712-714 differ only in the bracketed attribute tag at
                // the end of the name. The rest of this band is sparse: 725-726 and 730-742 are
                // named, while 715-724 and 727-729 return an empty string.
                return "4th Age Helm [STR]";
            case 713:
                return "4th Age Helm [DEX]";
            case 714:
                return "4th Age Helm [MAG]";
            case 725:
                return "Captain's Hat";
            case 726:
                return "Urugorak's Hat";
            case 730:
                return "Bolgon's Helm";
            case 731:
                return "Broccoli Helm";
            case 732:
                return "Dredger Helm";
            case 733:
                return "Overworld Helm";
            case 734:
                return "Scourge Helm";
            case 735:
                return "Wallace's Helm";
            case 736:
                return "Gromwell'S Helm";
            case 737:
                return "Ringabolt's Helm";
            case 738:
                return "Perceval's Helm";
            case 739:
                return "Baalfog's Eye";
            case 740:
                return "Azazel's Helm";
            case 741:
                return "Axelark's Helm";
            case 742:
                return "Queen's Helm";

            // Helmet: Site 3
            case 750:
                // This band is contiguous from 750 to 786. Every name here has an armor twin at
                // the id 100 higher, with Helm replaced by Armor, as with 772 "Inferno Helm" and
                // 872 "Inferno Armor". Ids 787 to 799 are not listed.
                return "Elite Helm";
            case 751:
                return "Voyager Helm";
            case 752:
                return "Siege Helm";
            case 753:
                return "Krabshell Helm";
            case 754:
                return "Dunecloth Helm";
            case 755:
                return "Drifter Helm";
            case 756:
                return "Leviathan Helm";
            case 757:
                return "Kraken Helm";
            case 758:
                return "Chaos Helm";
            case 759:
                return "Ultima Helm";
            case 760:
                return "Destruction Helm";
            case 761:
                return "Ithaca's Helm";
            case 762:
                return "Champion Helm";
            case 763:
                return "Heroic Helm";
            case 764:
                return "Deathgod Helm";
            case 765:
                return "Shatterspell Helm";
            case 766:
                return "Towermage Helm";
            case 767:
                return "Deus Helm";
            case 768:
                return "Plasma Helm";
            case 769:
                return "Rapture Helm";
            case 770:
                return "Firegod Helm";
            case 771:
                return "Bruiser Helm";
            case 772:
                return "Inferno Helm";
            case 773:
                return "Ironforge Helm";
            case 774:
                return "Yojimbo Helm";
            case 775:
                return "Oni Helm";
            case 776:
                return "Aku Helm";
            case 777:
                return "Recon Helm";
            case 778:
                return "Force Helm";
            case 779:
                return "Helloworld Helm";
            case 780:
                return "Darknight Helm";
            case 781:
                return "Onslaught Helm";
            case 782:
                return "Whitewhorl Helm";
            case 783:
                return "Maelstrom Helm";
            case 784:
                return "Ruin Helm";
            case 785:
                return "Pyroclasm Helm";
            case 786:
                return "Aether Helm";

            // Outfit: Site 1
            case 800:
                // Outfits run from 800 to 812 here, one id longer than the matching helmet band.
                // The extra id, 812, is a single 4th Age armor, whereas the helmet side spreads
                // its three 4th Age entries over 712-714.
                return "Recruit Armor";
            case 801:
                return "Dunerider Armor";
            case 802:
                return "Nautilus Armor";
            case 803:
                return "Vorpal Armor";
            case 804:
                return "Titan Armor";
            case 805:
                return "Isaac Armor";
            case 806:
                return "Ultrom Armor";
            case 807:
                return "Brute Armor";
            case 808:
                return "Yoshimitsu Armor";
            case 809:
                return "Ghost Armor";
            case 810:
                return "Vigilante Armor";
            case 811:
                return "Wraith Armor";
            case 812:
                return "4th Age Armor";

            // Outfit: Site 2
            case 830:
                // Only 830-832 and 839-842 are named. Each shares its last two digits with a
                // helmet in the second helmet band, as with 730 "Bolgon's Helm" and 830 "Bolgon's
                // Armor"; 839 is "Baalfog's Suit", beside 739 "Baalfog's Eye". Helmets 733-738
                // have no outfit at 833-838, so those ids return an empty string.
                return "Bolgon's Armor";
            case 831:
                return "Broccoli Armor";
            case 832:
                return "Dredger Armor";
            case 839:
                return "Baalfog's Suit";
            case 840:
                return "Azazel's Armor";
            case 841:
                return "Axelark's Armor";
            case 842:
                return "Queen's Armor";

            // Outfit: Site 3
            case 850:
                // This band stays contiguous from 850 to 886, which keeps a one-to-one pairing
                // with the helmets at 750-786. Ids 887 to 899 are not listed.
                return "Elite Armor";
            case 851:
                return "Voyager Armor";
            case 852:
                return "Siege Armor";
            case 853:
                return "Krabshell Armor";
            case 854:
                return "Dunecloth Armor";
            case 855:
                return "Drifter Armor";
            case 856:
                return "Leviathan Armor";
            case 857:
                return "Kraken Armor";
            case 858:
                return "Chaos Armor";
            case 859:
                return "Ultima Armor";
            case 860:
                return "Destruction Armor";
            case 861:
                return "Ithaca's Armor";
            case 862:
                return "Champion Armor";
            case 863:
                return "Heroic Armor";
            case 864:
                return "Deathgod Armor";
            case 865:
                return "Shatterspell Armor";
            case 866:
                return "Towermage Armor";
            case 867:
                return "Deus Armor";
            case 868:
                return "Plasma Armor";
            case 869:
                return "Rapture Armor";
            case 870:
                return "Firegod Armor";
            case 871:
                return "Bruiser Armor";
            case 872:
                return "Inferno Armor";
            case 873:
                return "Ironforge Armor";
            case 874:
                return "Yojimbo Armor";
            case 875:
                return "Oni Armor";
            case 876:
                return "Aku Armor";
            case 877:
                return "Recon Armor";
            case 878:
                return "Force Armor";
            case 879:
                return "Helloworld Armor";
            case 880:
                return "Darknight Armor";
            case 881:
                return "Onslaught Armor";
            case 882:
                return "Whitewhorl Armor";
            case 883:
                return "Maelstrom Armor";
            case 884:
                return "Ruin Armor";
            case 885:
                return "Pyroclasm Armor";
            case 886:
                return "Aether Armor";

            // Miscellaneous: Site 1
            case 900:
                // Rings fill 900 to 910 with no gaps, and each name is a single word followed by
                // "Ring". Ids 911 through 999 fall to the default.
                return "Gallahad Ring";
            case 901:
                return "Ezerius Ring";
            case 902:
                return "Anelice Ring";
            case 903:
                return "Gromwell Ring";
            case 904:
                return "Brym Ring";
            case 905:
                return "Falstadt Ring";
            case 906:
                return "Roehn Ring";
            case 907:
                return "Perceval Ring";
            case 908:
                return "Owain Ring";
            case 909:
                return "Tydus Ring";
            case 910:
                return "Vaati Ring";

            // Remembrance Ticket
            case 1000:
                // Ids 1000-1005 and 1012-1030 return short labels, mostly in capitals and followed
                // by a number, exactly as written; 1006-1011 are not listed. The label at 1026
                // begins with a lowercase letter, so a case-sensitive comparison must use the
                // exact text.
                return "RCK 22";
            case 1001:
                return "FLWR 08";
            case 1002:
                return "BAT 17";
            case 1003:
                return "OBSIDIAN 64";
            case 1004:
                return "HELPR 55";
            case 1005:
                return "GUARDIAN 07";
            case 1012:
                return "SOLAR 05";
            case 1013:
                return "PRISM 88";
            case 1014:
                return "MONOLTH 25";
            case 1015:
                return "FARMHAND 78";
            case 1016:
                return "BULB 88";
            case 1017:
                return "BTTRFLY 8";
            case 1018:
                return "DRAGON 67";
            case 1019:
                return "WYVRN 77";
            case 1020:
                return "MEGAZORD 36";
            case 1021:
                return "STEEL 65";
            case 1022:
                return "DIAMND 66";
            case 1023:
                return "BOGBOT 67";
            case 1024:
                return "AIDBOT 56";
            case 1025:
                return "HELLBOT 57";
            case 1026:
                return "iBOT 58";
            case 1027:
                return "WHITEMAG 09";
            case 1028:
                return "OVERSEER 06";
            case 1029:
                return "MRGRGRR 05";
            case 1030:
                return "GOLD 15";

            // Blocks
            case 2000:
                // From 2000 up, the ids are grouped by hundreds, one hundred per kind: blocks,
                // crafting blocks, walls, platforms, special walls, cards and badges. Ids 1031 to
                // 1999 are not listed. Only 2000-2002 are named in this first hundred, so
                // 2003-2099 return an empty string.
                return "Scrap Metal Block";
            case 2001:
                return "Glass Block";
            case 2002:
                return "Firesteel Block";

            // Crafting Blocks
            case 2100:
                // Ids 2100 through 2108 are contiguous, and 2109 to 2199 return an empty string.
                return "Storage Block";
            case 2101:
                return "Forge Block";
            case 2102:
                return "Emblem Block";
            case 2103:
                return "Combat Block";
            case 2104:
                return "Alchemy Block";
            case 2105:
                return "Computer Block";
            case 2106:
                return "Portal Block";
            case 2107:
                return "Ship Droid Block";
            case 2108:
                return "Door Block";

            // Walls
            case 2200:
                // Walls and platforms each have a single named id at the start of their hundred,
                // 2200 and 2300. Every other id in 2201-2299 and 2301-2399 returns an empty
                // string.
                return "Scrap Metal Wall";

            // Platforms
            case 2300:
                return "Scrap Metal Platform";

            // Special Walls
            case 2400:
                // Ids 2400 to 2403 are the only named special walls, and 2404 to 2500 fall to the
                // default.
                return "Engine Block";
            case 2401:
                return "Blue Light";
            case 2402:
                return "Red Light";
            case 2403:
                return "Spawn Location";

            // Combat Blocks
            case 2501:
                // Card ids start at 2501, not 2500, so 2500 itself returns an empty string. Names
                // run without gaps up to 2544, 44 entries in all, each ending in the word "Card".
                return "Shmoo Card";
            case 2502:
                return "Eyepod Card";
            case 2503:
                return "Dunebug Card";
            case 2504:
                return "Worm Card";
            case 2505:
                return "Wasp Card";
            case 2506:
                return "Urugorak Card";
            case 2507:
                return "Sluglord Card";
            case 2508:
                return "Slugmother Card";
            case 2509:
                return "Chamcham Card";
            case 2510:
                return "Rhinobug Card";
            case 2511:
                return "Hivemind Card";
            case 2512:
                return "Glibglob Card";
            case 2513:
                return "Slime Card";
            case 2514:
                return "Rock Spider Card";
            case 2515:
                return "Sploopy Card";
            case 2516:
                return "Rock Scarab Card";
            case 2517:
                return "Shroom Card";
            case 2518:
                return "Blue Shroom Card";
            case 2519:
                return "Shroom Bully Card";
            case 2520:
                return "Relicfish Card";
            case 2521:
                return "Ancient Guard Card";
            case 2522:
                return "Ancient Beast Card";
            case 2523:
                return "Roach Card";
            case 2524:
                return "Ancient Golem Card";
            case 2525:
                return "Squirm Card";
            case 2526:
                return "Plague Caster Card";
            case 2527:
                return "Glitterbug Card";
            case 2528:
                return "Plaguebeast Card";
            case 2529:
                return "Space Pirate Card";
            case 2530:
                return "Wicked Card";
            case 2531:
                return "Wisp Card";
            case 2532:
                return "Yeti Card";
            case 2533:
                return "Mammoth Card";
            case 2534:
                return "Wyvern Card";
            case 2535:
                return "Lava Blob Card";
            case 2536:
                return "Fire Slime Card";
            case 2537:
                return "Lava Dragon Card";
            case 2538:
                return "Tyrannog Card";
            case 2539:
                return "Beelzeblob Card";
            case 2540:
                return "Gruu Card";
            case 2541:
                return "Treant Card";
            case 2542:
                return "Willowwart Card";
            case 2543:
                return "Caius Card";
            case 2544:
                return "Moloch Card";
            // Like 92-100 above, ids 2545 and 2546 share one empty-string body, so their result
            // cannot be told apart from the default's. Ids 2547 to 2599 are not listed.
            case 2545:
            case 2546:
                return string.Empty;

            // Rank Badges
            case 2600:
                // Badges are contiguous from 2600 to 2611, which is the highest id the switch
                // names. Any larger id, like any other unmatched id, reaches the default.
                return "Brave Badge";
            case 2601:
                return "Magicite Badge";
            case 2602:
                return "Destroyer Badge";
            case 2603:
                return "Faust Badge";
            case 2604:
                return "Creator Badge";
            case 2605:
                return "Machine Badge";
            case 2606:
                return "Rebellion Badge";
            case 2607:
                return "Starlight Badge";
            case 2608:
                return "Justice Badge";
            case 2609:
                return "Enigma Badge";
            case 2610:
                return "Darkweapon Badge";
            case 2611:
                return "Zeig Badge";

            // Returning string.Empty rather than null lets callers concatenate the result or read
            // its Length without a null check. The same empty value is all a caller gets for an
            // unknown id, a reserved id or a negative one.
            default:
                return string.Empty;
        }
    }
}
