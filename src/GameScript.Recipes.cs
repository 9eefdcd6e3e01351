/*
 * Turns the three craft slots into a result Item for each crafting mode, and records which results
 * have already been unlocked. Alchemy matches the exact ordered ids in all three slots. Ultimate
 * crafting reads only the main slot and the third slot. Slot crafting mostly ignores the slots and
 * rolls a random result. CheckRecipeStatus and RecipeCraftedAlready share one id-to-[page, index]
 * conversion, chosen by craftType, over recipeUnlocked0, recipeUnlocked1 (through GetAlchemyIndex)
 * or ultLocksUnlocked. The first of these writes the flag and starts the unlock fanfare; the
 * second only reads the flag.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Compares the ordered ids in craft[0..2] with six groups of three ids, 11/21/31 up to
	/// 16/26/36, listing all six orderings of each group, so swapping two slots changes the result.
	/// Random.Range with ints excludes its upper bound, so (1, 4) gives q 1–3 and (4, 8) gives 4–7.
	/// GetAlchemyIndex splits on q &lt;= 3, which is what sends the same id to different recipe
	/// slots by group. For example, 60 from 11,21,31 gets q 1–3 and index [0,0], while 60 from
	/// 12,22,32 gets q 4–7 and index [0,1].
	/// </summary>
	private Item GetAlchemyCrafted()
	{
        Item item = EmptyItem();

        int main = craft[0].id;
        int catalyst1 = craft[1].id;
        int catalyst2 = craft[2].id;

        print("a:" + main + " b:" + catalyst1 + " c:" + catalyst2);

        if (main == 11 && catalyst1 == 21 && catalyst2 == 31)
        {
            // ID: 60 | Baligung
            item.id = 60;
            item.q = Random.Range(1, 4);
        }
        else if (main == 11 && catalyst1 == 31 && catalyst2 == 21)
        {
            // ID: 61 | Tandling
            item.id = 61;
            item.q = Random.Range(1, 4);
        }
        else if (main == 21 && catalyst1 == 11 && catalyst2 == 31)
        {
            // ID: 62 | Bisalya
            item.id = 62;
            item.q = Random.Range(1, 4);
        }
        else if (main == 21 && catalyst1 == 31 && catalyst2 == 11)
        {
            // ID: 63 | Nagpatuhog
            item.id = 63;
            item.q = Random.Range(1, 4);
        }
        else if (main == 31 && catalyst1 == 11 && catalyst2 == 21)
        {
            // ID: 53 | Nothing
            item.id = 53;
            // Orderings that give id 53 pay a larger q the higher the group. The ranges are 3–9
            // here, then 10–24, 25–59, 60–99, 100–150 and 150–250 in the later groups, with each
            // upper bound taken exclusive.
            item.q = Random.Range(3, 10);
        }
        else if (main == 31 && catalyst1 == 21 && catalyst2 == 11)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(3, 10);
        }

        else if (main == 12 && catalyst1 == 22 && catalyst2 == 32)
        {
            // ID: 60 | Baligung
            item.id = 60;
            item.q = Random.Range(4, 8);
        }
        else if (main == 12 && catalyst1 == 32 && catalyst2 == 22)
        {
            // ID: 61 | Tandling
            item.id = 61;
            item.q = Random.Range(4, 8);
        }
        else if (main == 22 && catalyst1 == 12 && catalyst2 == 32)
        {
            // ID: 62 | Bisalya
            item.id = 62;
            item.q = Random.Range(4, 8);
        }
        else if (main == 22 && catalyst1 == 32 && catalyst2 == 12)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(10, 25);
        }
        else if (main == 32 && catalyst1 == 12 && catalyst2 == 22)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(10, 25);
        }
        else if (main == 32 && catalyst1 == 22 && catalyst2 == 12)
        {
            // ID: 64 | Soyang
            item.id = 64;
            // Id 64 comes only from this ordering, with q 1–3, and GetAlchemyIndex gives 64 one
            // fixed slot whatever the q.
            item.q = Random.Range(1, 4);
        }

        else if (main == 13 && catalyst1 == 23 && catalyst2 == 33)
        {
            // ID: 65 | Sindabuka
            item.id = 65;
            item.q = Random.Range(1, 4);
        }
        else if (main == 13 && catalyst1 == 33 && catalyst2 == 23)
        {
            // ID: 66 | Hagdakan
            item.id = 66;
            item.q = Random.Range(1, 4);
        }
        else if (main == 23 && catalyst1 == 13 && catalyst2 == 33)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(25, 60);
        }
        else if (main == 23 && catalyst1 == 33 && catalyst2 == 13)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(25, 60);
        }
        else if (main == 33 && catalyst1 == 13 && catalyst2 == 23)
        {
            // ID: 67 | Bulirang
            item.id = 67;
            item.q = Random.Range(1, 4);
        }
        else if (main == 33 && catalyst1 == 23 && catalyst2 == 13)
        {
            // ID: 68 | Langubons
            item.id = 68;
            item.q = Random.Range(1, 4);
        }

        else if (main == 14 && catalyst1 == 24 && catalyst2 == 34)
        {
            // ID: 65 | Sindabuka
            item.id = 65;
            item.q = Random.Range(4, 8);
        }
        else if (main == 14 && catalyst1 == 34 && catalyst2 == 24)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(60, 100);
        }
        else if (main == 24 && catalyst1 == 14 && catalyst2 == 34)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(60, 100);
        }
        else if (main == 24 && catalyst1 == 34 && catalyst2 == 14)
        {
            // ID: 66 | Hagdakan
            item.id = 66;
            item.q = Random.Range(4, 8);
        }
        else if (main == 34 && catalyst1 == 14 && catalyst2 == 24)
        {
            // ID: 67 | Bulirang
            item.id = 67;
            item.q = Random.Range(4, 8);
        }
        else if (main == 34 && catalyst1 == 24 && catalyst2 == 14)
        {
            // ID: 69 | Raube
            item.id = 69;
            item.q = Random.Range(1, 4);
        }

        else if (main == 15 && catalyst1 == 25 && catalyst2 == 35)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(100, 151);
        }
        else if (main == 15 && catalyst1 == 35 && catalyst2 == 25)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(100, 151);
        }
        else if (main == 25 && catalyst1 == 15 && catalyst2 == 35)
        {
            // ID: 70 | Bia
            item.id = 70;
            item.q = Random.Range(1, 4);
        }
        else if (main == 25 && catalyst1 == 35 && catalyst2 == 15)
        {
            // ID: 71 | Sambong
            item.id = 71;
            item.q = Random.Range(1, 4);
        }
        else if (main == 35 && catalyst1 == 15 && catalyst2 == 25)
        {
            // ID: 72 | Umboy
            item.id = 72;
            item.q = Random.Range(1, 4);
        }
        else if (main == 35 && catalyst1 == 25 && catalyst2 == 15)
        {
            // ID: 73 | Haluban
            item.id = 73;
            item.q = Random.Range(1, 4);
        }

        else if (main == 16 && catalyst1 == 26 && catalyst2 == 36)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(150, 251);
        }
        else if (main == 16 && catalyst1 == 36 && catalyst2 == 26)
        {
            // ID: 70 | Bia
            item.id = 70;
            item.q = Random.Range(4, 8);
        }
        else if (main == 26 && catalyst1 == 16 && catalyst2 == 36)
        {
            // ID: 71 | Sambong
            item.id = 71;
            item.q = Random.Range(4, 8);
        }
        else if (main == 26 && catalyst1 == 36 && catalyst2 == 16)
        {
            // ID: 72 | Umboy
            item.id = 72;
            item.q = Random.Range(4, 8);
        }
        else if (main == 36 && catalyst1 == 16 && catalyst2 == 26)
        {
            // ID: 74 | Tugan
            item.id = 74;
            item.q = Random.Range(1, 4);
        }
        else if (main == 36 && catalyst1 == 26 && catalyst2 == 16)
        {
            // ID: 53 | Nothing
            item.id = 53;
            item.q = Random.Range(150, 251);
        }
        else
        {
            // ID: 53 | Nothing
            item.id = 53;
        }

        // Triples that are not listed fall to the else branch with id 53 and no q assigned, so q
        // keeps the value EmptyItem gave it.
        return item;
	}

	/// <summary>
	/// Maps a main id and the third slot's id to an ultimate result. Main ids come in runs 300–305,
	/// 350–355, 400–405, 450–455, 500–505, 550–555, 600–605, 700–711, 800–811 and 1000–1005, and a
	/// third slot of 89, 90 or 91 picks one of three consecutive results. Within a run the result
	/// is runStart + offset + 3 × (main − runStart) + (catalyst2 − 89). The offset is 50 for the
	/// 700 and 800 runs and 12 for every other run. For example, 301 with 90 gives 300 + 12 + 3 + 1
	/// = 316, and 711 with 91 gives 700 + 50 + 33 + 2 = 785.
	/// </summary>
	private Item GetUltimateCrafted()
	{
		Item item = EmptyItem ();
		
		// Only slots 0 and 2 are read, so the id in the second slot has no effect on the result.
		int main = craft [0].id;
		int catalyst2 = craft [2].id;
		
		if (main == 300) {
			if (catalyst2 == 89) {
				item.id = 312;
			} else if (catalyst2 == 90) {
				item.id = 313;
			} else if (catalyst2 == 91) {
				item.id = 314;
			}
		} else if (main == 301) {
			if (catalyst2 == 89) {
				item.id = 315;
			} else if (catalyst2 == 90) {
				item.id = 316;
			} else if (catalyst2 == 91) {
				item.id = 317;
			}
		} else if (main == 302) {
			if (catalyst2 == 89) {
				item.id = 318;
			} else if (catalyst2 == 90) {
				item.id = 319;
			} else if (catalyst2 == 91) {
				item.id = 320;
			}
		} else if (main == 303) {
			if (catalyst2 == 89) {
				item.id = 321;
			} else if (catalyst2 == 90) {
				item.id = 322;
			} else if (catalyst2 == 91) {
				item.id = 323;
			}
		} else if (main == 304) {
			if (catalyst2 == 89) {
				item.id = 324;
			} else if (catalyst2 == 90) {
				item.id = 325;
			} else if (catalyst2 == 91) {
				item.id = 326;
			}
		} else if (main == 305) {
			if (catalyst2 == 89) {
				item.id = 327;
			} else if (catalyst2 == 90) {
				item.id = 328;
			} else if (catalyst2 == 91) {
				item.id = 329;
			}
		} else if (main == 350) {
			if (catalyst2 == 89) {
				item.id = 362;
			} else if (catalyst2 == 90) {
				item.id = 363;
			} else if (catalyst2 == 91) {
				item.id = 364;
			}
		} else if (main == 351) {
			if (catalyst2 == 89) {
				item.id = 365;
			} else if (catalyst2 == 90) {
				item.id = 366;
			} else if (catalyst2 == 91) {
				item.id = 367;
			}
		} else if (main == 352) {
			if (catalyst2 == 89) {
				item.id = 368;
			} else if (catalyst2 == 90) {
				item.id = 369;
			} else if (catalyst2 == 91) {
				item.id = 370;
			}
		} else if (main == 353) {
			if (catalyst2 == 89) {
				item.id = 371;
			} else if (catalyst2 == 90) {
				item.id = 372;
			} else if (catalyst2 == 91) {
				item.id = 373;
			}
		} else if (main == 354) {
			if (catalyst2 == 89) {
				item.id = 374;
			} else if (catalyst2 == 90) {
				item.id = 375;
			} else if (catalyst2 == 91) {
				item.id = 376;
			}
		} else if (main == 355) {
			if (catalyst2 == 89) {
				item.id = 377;
			} else if (catalyst2 == 90) {
				item.id = 378;
			} else if (catalyst2 == 91) {
				item.id = 379;
			}
		} else if (main == 400) {
			if (catalyst2 == 89) {
				item.id = 412;
			} else if (catalyst2 == 90) {
				item.id = 413;
			} else if (catalyst2 == 91) {
				item.id = 414;
			}
		} else if (main == 401) {
			if (catalyst2 == 89) {
				item.id = 415;
			} else if (catalyst2 == 90) {
				item.id = 416;
			} else if (catalyst2 == 91) {
				item.id = 417;
			}
		} else if (main == 402) {
			if (catalyst2 == 89) {
				item.id = 418;
			} else if (catalyst2 == 90) {
				item.id = 419;
			} else if (catalyst2 == 91) {
				item.id = 420;
			}
		} else if (main == 403) {
			if (catalyst2 == 89) {
				item.id = 421;
			} else if (catalyst2 == 90) {
				item.id = 422;
			} else if (catalyst2 == 91) {
				item.id = 423;
			}
		} else if (main == 404) {
			if (catalyst2 == 89) {
				item.id = 424;
			} else if (catalyst2 == 90) {
				item.id = 425;
			} else if (catalyst2 == 91) {
				item.id = 426;
			}
		} else if (main == 405) {
			if (catalyst2 == 89) {
				item.id = 427;
			} else if (catalyst2 == 90) {
				item.id = 428;
			} else if (catalyst2 == 91) {
				item.id = 429;
			}
		} else if (main == 450) {
			if (catalyst2 == 89) {
				item.id = 462;
			} else if (catalyst2 == 90) {
				item.id = 463;
			} else if (catalyst2 == 91) {
				item.id = 464;
			}
		} else if (main == 451) {
			if (catalyst2 == 89) {
				item.id = 465;
			} else if (catalyst2 == 90) {
				item.id = 466;
			} else if (catalyst2 == 91) {
				item.id = 467;
			}
		} else if (main == 452) {
			if (catalyst2 == 89) {
				item.id = 468;
			} else if (catalyst2 == 90) {
				item.id = 469;
			} else if (catalyst2 == 91) {
				item.id = 470;
			}
		} else if (main == 453) {
			if (catalyst2 == 89) {
				item.id = 471;
			} else if (catalyst2 == 90) {
				item.id = 472;
			} else if (catalyst2 == 91) {
				item.id = 473;
			}
		} else if (main == 454) {
			if (catalyst2 == 89) {
				item.id = 474;
			} else if (catalyst2 == 90) {
				item.id = 475;
			} else if (catalyst2 == 91) {
				item.id = 476;
			}
		} else if (main == 455) {
			if (catalyst2 == 89) {
				item.id = 477;
			} else if (catalyst2 == 90) {
				item.id = 478;
			} else if (catalyst2 == 91) {
				item.id = 479;
			}
		} else if (main == 500) {
			if (catalyst2 == 89) {
				item.id = 512;
			} else if (catalyst2 == 90) {
				item.id = 513;
			} else if (catalyst2 == 91) {
				item.id = 514;
			}
		} else if (main == 501) {
			if (catalyst2 == 89) {
				item.id = 515;
			} else if (catalyst2 == 90) {
				item.id = 516;
			} else if (catalyst2 == 91) {
				item.id = 517;
			}
		} else if (main == 502) {
			if (catalyst2 == 89) {
				item.id = 518;
			} else if (catalyst2 == 90) {
				item.id = 519;
			} else if (catalyst2 == 91) {
				item.id = 520;
			}
		} else if (main == 503) {
			if (catalyst2 == 89) {
				item.id = 521;
			} else if (catalyst2 == 90) {
				item.id = 522;
			} else if (catalyst2 == 91) {
				item.id = 523;
			}
		} else if (main == 504) {
			if (catalyst2 == 89) {
				item.id = 524;
			} else if (catalyst2 == 90) {
				item.id = 525;
			} else if (catalyst2 == 91) {
				item.id = 526;
			}
		} else if (main == 505) {
			if (catalyst2 == 89) {
				item.id = 527;
			} else if (catalyst2 == 90) {
				item.id = 528;
			} else if (catalyst2 == 91) {
				item.id = 529;
			}
		} else if (main == 550) {
			if (catalyst2 == 89) {
				item.id = 562;
			} else if (catalyst2 == 90) {
				item.id = 563;
			} else if (catalyst2 == 91) {
				item.id = 564;
			}
		} else if (main == 551) {
			if (catalyst2 == 89) {
				item.id = 565;
			} else if (catalyst2 == 90) {
				item.id = 566;
			} else if (catalyst2 == 91) {
				item.id = 567;
			}
		} else if (main == 552) {
			if (catalyst2 == 89) {
				item.id = 568;
			} else if (catalyst2 == 90) {
				item.id = 569;
			} else if (catalyst2 == 91) {
				item.id = 570;
			}
		} else if (main == 553) {
			if (catalyst2 == 89) {
				item.id = 571;
			} else if (catalyst2 == 90) {
				item.id = 572;
			} else if (catalyst2 == 91) {
				item.id = 573;
			}
		} else if (main == 554) {
			if (catalyst2 == 89) {
				item.id = 574;
			} else if (catalyst2 == 90) {
				item.id = 575;
			} else if (catalyst2 == 91) {
				item.id = 576;
			}
		} else if (main == 555) {
			if (catalyst2 == 89) {
				item.id = 577;
			} else if (catalyst2 == 90) {
				item.id = 578;
			} else if (catalyst2 == 91) {
				item.id = 579;
			}
		} else if (main == 600) {
			if (catalyst2 == 89) {
				item.id = 612;
			} else if (catalyst2 == 90) {
				item.id = 613;
			} else if (catalyst2 == 91) {
				item.id = 614;
			}
		} else if (main == 601) {
			if (catalyst2 == 89) {
				item.id = 615;
			} else if (catalyst2 == 90) {
				item.id = 616;
			} else if (catalyst2 == 91) {
				item.id = 617;
			}
		} else if (main == 602) {
			if (catalyst2 == 89) {
				item.id = 618;
			} else if (catalyst2 == 90) {
				item.id = 619;
			} else if (catalyst2 == 91) {
				item.id = 620;
			}
		} else if (main == 603) {
			if (catalyst2 == 89) {
				item.id = 621;
			} else if (catalyst2 == 90) {
				item.id = 622;
			} else if (catalyst2 == 91) {
				item.id = 623;
			}
		} else if (main == 604) {
			if (catalyst2 == 89) {
				item.id = 624;
			} else if (catalyst2 == 90) {
				item.id = 625;
			} else if (catalyst2 == 91) {
				item.id = 626;
			}
		} else if (main == 605) {
			if (catalyst2 == 89) {
				item.id = 627;
			} else if (catalyst2 == 90) {
				item.id = 628;
			} else if (catalyst2 == 91) {
				item.id = 629;
			}
		} else if (main == 700) {
			if (catalyst2 == 89) {
				item.id = 750;
			} else if (catalyst2 == 90) {
				item.id = 751;
			} else if (catalyst2 == 91) {
				item.id = 752;
			}
		} else if (main == 701) {
			if (catalyst2 == 89) {
				item.id = 753;
			} else if (catalyst2 == 90) {
				item.id = 754;
			} else if (catalyst2 == 91) {
				item.id = 755;
			}
		} else if (main == 702) {
			if (catalyst2 == 89) {
				item.id = 756;
			} else if (catalyst2 == 90) {
				item.id = 757;
			} else if (catalyst2 == 91) {
				item.id = 758;
			}
		} else if (main == 703) {
			if (catalyst2 == 89) {
				item.id = 759;
			} else if (catalyst2 == 90) {
				item.id = 760;
			} else if (catalyst2 == 91) {
				item.id = 761;
			}
		} else if (main == 704) {
			if (catalyst2 == 89) {
				item.id = 762;
			} else if (catalyst2 == 90) {
				item.id = 763;
			} else if (catalyst2 == 91) {
				item.id = 764;
			}
		} else if (main == 705) {
			if (catalyst2 == 89) {
				item.id = 765;
			} else if (catalyst2 == 90) {
				item.id = 766;
			} else if (catalyst2 == 91) {
				item.id = 767;
			}
		} else if (main == 706) {
			if (catalyst2 == 89) {
				item.id = 768;
			} else if (catalyst2 == 90) {
				item.id = 769;
			} else if (catalyst2 == 91) {
				item.id = 770;
			}
		} else if (main == 707) {
			if (catalyst2 == 89) {
				item.id = 771;
			} else if (catalyst2 == 90) {
				item.id = 772;
			} else if (catalyst2 == 91) {
				item.id = 773;
			}
		} else if (main == 708) {
			if (catalyst2 == 89) {
				item.id = 774;
			} else if (catalyst2 == 90) {
				item.id = 775;
			} else if (catalyst2 == 91) {
				item.id = 776;
			}
		} else if (main == 709) {
			if (catalyst2 == 89) {
				item.id = 777;
			} else if (catalyst2 == 90) {
				item.id = 778;
			} else if (catalyst2 == 91) {
				item.id = 779;
			}
		} else if (main == 710) {
			if (catalyst2 == 89) {
				item.id = 780;
			} else if (catalyst2 == 90) {
				item.id = 781;
			} else if (catalyst2 == 91) {
				item.id = 782;
			}
		} else if (main == 711) {
			if (catalyst2 == 89) {
				item.id = 783;
			} else if (catalyst2 == 90) {
				item.id = 784;
			} else if (catalyst2 == 91) {
				item.id = 785;
			}
		} else if (main == 800) {
			if (catalyst2 == 89) {
				item.id = 850;
			} else if (catalyst2 == 90) {
				item.id = 851;
			} else if (catalyst2 == 91) {
				item.id = 852;
			}
		} else if (main == 801) {
			if (catalyst2 == 89) {
				item.id = 853;
			} else if (catalyst2 == 90) {
				item.id = 854;
			} else if (catalyst2 == 91) {
				item.id = 855;
			}
		} else if (main == 802) {
			if (catalyst2 == 89) {
				item.id = 856;
			} else if (catalyst2 == 90) {
				item.id = 857;
			} else if (catalyst2 == 91) {
				item.id = 858;
			}
		} else if (main == 803) {
			if (catalyst2 == 89) {
				item.id = 859;
			} else if (catalyst2 == 90) {
				item.id = 860;
			} else if (catalyst2 == 91) {
				item.id = 861;
			}
		} else if (main == 804) {
			if (catalyst2 == 89) {
				item.id = 862;
			} else if (catalyst2 == 90) {
				item.id = 863;
			} else if (catalyst2 == 91) {
				item.id = 864;
			}
		} else if (main == 805) {
			if (catalyst2 == 89) {
				item.id = 865;
			} else if (catalyst2 == 90) {
				item.id = 866;
			} else if (catalyst2 == 91) {
				item.id = 867;
			}
		} else if (main == 806) {
			if (catalyst2 == 89) {
				item.id = 868;
			} else if (catalyst2 == 90) {
				item.id = 869;
			} else if (catalyst2 == 91) {
				item.id = 870;
			}
		} else if (main == 807) {
			if (catalyst2 == 89) {
				item.id = 871;
			} else if (catalyst2 == 90) {
				item.id = 872;
			} else if (catalyst2 == 91) {
				item.id = 873;
			}
		} else if (main == 808) {
			if (catalyst2 == 89) {
				item.id = 874;
			} else if (catalyst2 == 90) {
				item.id = 875;
			} else if (catalyst2 == 91) {
				item.id = 876;
			}
		} else if (main == 809) {
			if (catalyst2 == 89) {
				item.id = 877;
			} else if (catalyst2 == 90) {
				item.id = 878;
			} else if (catalyst2 == 91) {
				item.id = 879;
			}
		} else if (main == 810) {
			if (catalyst2 == 89) {
				item.id = 880;
			} else if (catalyst2 == 90) {
				item.id = 881;
			} else if (catalyst2 == 91) {
				item.id = 882;
			}
		} else if (main == 811) {
			if (catalyst2 == 89) {
				item.id = 883;
			} else if (catalyst2 == 90) {
				item.id = 884;
			} else if (catalyst2 == 91) {
				item.id = 885;
			}
		} else if (main == 1000) {
			if (catalyst2 == 89) {
				item.id = 1012;
			} else if (catalyst2 == 90) {
				item.id = 1013;
			} else if (catalyst2 == 91) {
				item.id = 1014;
			}
		} else if (main == 1001) {
			if (catalyst2 == 89) {
				item.id = 1015;
			} else if (catalyst2 == 90) {
				item.id = 1016;
			} else if (catalyst2 == 91) {
				item.id = 1017;
			}
		} else if (main == 1002) {
			if (catalyst2 == 89) {
				item.id = 1018;
			} else if (catalyst2 == 90) {
				item.id = 1019;
			} else if (catalyst2 == 91) {
				item.id = 1020;
			}
		} else if (main == 1003) {
			if (catalyst2 == 89) {
				item.id = 1021;
			} else if (catalyst2 == 90) {
				item.id = 1022;
			} else if (catalyst2 == 91) {
				item.id = 1023;
			}
		} else if (main == 1004) {
			if (catalyst2 == 89) {
				item.id = 1024;
			} else if (catalyst2 == 90) {
				item.id = 1025;
			} else if (catalyst2 == 91) {
				item.id = 1026;
			}
		} else if (main == 1005) {
			if (catalyst2 == 89) {
				item.id = 1027;
			} else if (catalyst2 == 90) {
				item.id = 1028;
			} else if (catalyst2 == 91) {
				item.id = 1029;
			}
		}
		
		// Whether or not a pair matched, q is set to 1 and tier, aspect and aspectLvl are copied
		// from the main slot. When nothing matched, id keeps the value EmptyItem gave it.
		item.q = 1;
		item.tier = craft [0].tier;
		item.aspect = craft [0].aspect;
		item.aspectLvl = craft [0].aspectLvl;
		
		return item;
	}

	private Item GetCookingCrafted()
	{
		Item item = EmptyItem ();
		int main = craft [0].id;
		int catalyst1 = craft [1].id;
		int catalyst2 = craft [2].id;
		return item;
	}




	/// <summary>
	/// Remaps a page p and position n into a row of recipeUnlocked0. Pages 0 to 3 split at n = 6.
	/// Positions 0–5 go to one row, and positions 6 and up go to another row with n reduced by 6:
	/// page 0 goes to rows 0/1, page 1 to 2/3, page 2 to 4/5 and page 3 to 6/9. Page 4 becomes row
	/// 7 and page 5 becomes row 8, with n unchanged. For example, p = 1 and n = 8 reads [3,2], and
	/// p = 2 and n = 4 reads [4,4]. Any p of 6 or more is used as given. The method returns 1 only
	/// when the stored value is exactly 1.
	/// </summary>
	private int GetRecipeUnlocked0(int p, int n)
	{
		if (p == 0) {
			if(n > 5) { p = 1; n -= 6; }
		} else if (p == 1) {
			if(n > 5) { p = 3; n -= 6; } else { p = 2; }
		} else if (p == 2) {
			if(n > 5) { p = 5; n -= 6; } else { p = 4; }
		} else if (p == 3) {
			if(n > 5) { p = 9; n -= 6; } else { p = 6; }
		} else if (p == 4) {
			p = 7;
		} else if (p == 5) {
			p = 8;
		}
		
		if (recipeUnlocked0[p,n] == 1) { return 1; } else { return 0; }
	}




	/// <summary>
	/// Converts result id a (and, for alchemy, quantity q) into a [page, index] pair in the array
	/// chosen by craftType. If that flag is still 0, it sets it to 1, refreshes the recipe display
	/// and plays the fanfare. Flags that are already set cause nothing, so each recipe announces
	/// itself once. RecipeCraftedAlready repeats this same conversion, so a change to either copy
	/// must go into both, or the check and the unlock will address different cells. Any craftType
	/// other than 0, 1 or 2 does nothing.
	/// </summary>
	private void CheckRecipeStatus(int a, int q)
	{
		int p = 0;
		int n = 0;
		
		if (craftType == 0) {
			print ("Item Crafting: " + a);

			// The loop lowers i in hundreds until i <= a, leaving the hundred at or below a. For a
			// of 1000 or more the loop never runs, so i stays 1000. For example, a = 363 gives i =
			// 300.
			int i = 1000;
			
			for (; a<i;) { i -= 100; }
			
			// m is the position within the half-hundred, so both 3x0 and 3x50 start at 0. For
			// example, 363 → 63 → 13, and 316 → 16.
			int m = a - i; 
			if (m >= 50) { m -= 50; }
			n = m;
			
			// Each hundred at or above 700 and each fifty at or above 350 advances the page, with
			// one extra step at 1000 and up. For example, 363 drops to 313 and gives p = 1, while
			// 316 stays at p = 0, so the results are [0,16] and [1,13].
			if (a >= 1000) { a -= 200; p++; }
			while (a >= 700) { a -= 100; p++; }
			while (a >= 350) { a -= 50; p++; }
			
			print ("RecipeUnlocked[" + p + "," + n + "]");

			if (recipeUnlocked0 [p, n] == 0) {
				print ("Unlocked Recipe " + n + " on Page " + p);
				recipeUnlocked0 [p, n] = 1;
				RefreshRecipeUnlock ();
				// RecipeVictory is an iterator, so it only runs through StartCoroutine; calling it
				// directly would build the enumerator and do nothing.
				StartCoroutine (RecipeVictory ());
			}

		} else if (craftType == 1) {
			// The alchemy index depends on q as well as on the id, because several ids use two
			// slots split at q <= 3.
			int[] alchemyIndex = GetAlchemyIndex (a, q);
			p = alchemyIndex[0];
			n = alchemyIndex[1];

			if (recipeUnlocked1 [p, n] == 0) {
				print ("Unlocked Recipe " + n + " on Page " + p);
				recipeUnlocked1 [p, n] = 1;
				RefreshRecipeUnlock ();
				StartCoroutine (RecipeVictory ());
			}

		} else if (craftType == 2) {
			// t marks the upper fifty of each of the 300, 400 and 500 hundreds (350–399, 450–499,
			// 550–599). These share a page with the lower fifty and are placed after it.
			bool t = false;
			if (a < 350) // Convector, Duplicator
			{ p = 0; }
			else if (a < 400) // 21, 26
			{ t = true; p = 0; }
			else if (a < 450) // Amplifier
			{ p = 1; }
			else if (a < 500) // Expansion
			{ t = true; p = 1; }
			else if (a < 550) // Tome
			{ p = 2; }
			else if (a < 600) // Reanimator
			{ t = true; p = 2; }
			else if (a < 700) // Adventurous, Capricious, Generous
			{ p = 3; }
			else if (a < 800) // Cautious
			{ p = 4; }
			else if (a < 900) // Cowardly
			{ p = 5; }
			else if (a < 1200) // Prosperity
			{ p = 3; }
			
			// For 700 to 900, n is a % 100 − 50, so 750 → 0 and 785 → 35.
			if (a >= 700 && a <= 900) { n = a % 100; n -= 50; } // Adventurous, Capricious, Generous, Cautious, Cowardly
			else { 
				// Below 1000, subtracting 12 maps 312 → 0 and 329 → 17. When t is set, a further
				// 32 is subtracted, so 362 → 18 and 379 → 35, which follow on the same page. At
				// 1000 and above, adding 6 maps 1012 → 18, which places 1012–1029 after 612–629 on
				// page 3.
				n = a % 100; 
				if (a < 1000) { n -= 12; } else if (a >= 1000) { n += 6; }
				if(t) { n -= 50; n += 18; }
			} // Convector, Duplicator, Amplifier, Expansion, Tome, Reanimator, Prosperity

			print ("temp: " + a + "  recipeNum: " + n);
			if (ultLocksUnlocked [p, n] == 0) {
				print ("Unlocked Recipe " + n + " on Page " + p);
				ultLocksUnlocked [p, n] = 1;
				RefreshRecipeUnlock ();
				StartCoroutine (RecipeVictory ());
			}
		}
	}



	/// <summary>
	/// Read-only twin of CheckRecipeStatus. It applies the same conversion for each craftType and
	/// reports whether the flag at that index is set, without changing it and without the fanfare.
	/// </summary>
	private bool RecipeCraftedAlready(int a, int q)
	{
		print ("CRAFTTYPE "  + craftType);
		int p = 0;
		int n = 0;
		
		if (craftType == 0) {
			
			print ("Item Crafting: " + a);
			
			int i = 1000;
			
			for (; a<i;) { i -= 100; }
			
			// Same steps as in CheckRecipeStatus: 316 gives [0,16] and 363 gives [1,13].
			int m = a - i; 
			if (m >= 50) { m -= 50; }
			n = m;
			
			if (a >= 1000) { a -= 200; p++; }
			while (a >= 700) { a -= 100; p++; }
			while (a >= 350) { a -= 50; p++; }
			
			print ("RecipeUnlocked[" + p + "," + n + "]");
			
			// Any nonzero value counts as crafted here, whereas GetRecipeUnlocked0 counts only an
			// exact 1.
			if (recipeUnlocked0 [p, n] == 0) {
				print ("not crafted");
				return false;
			}
			else
			{
				print ("crafted already");
				return true;
			}
			
		} else if (craftType == 1) {
			int[] alchemyIndex = GetAlchemyIndex (a, q);
			p = alchemyIndex[0];
			n = alchemyIndex[1];
			
			if (recipeUnlocked1 [p, n] == 0) {
				return false;
			}
			else
			{
				return true;
			}
			
		} else if (craftType == 2) {
			bool t = false;
			if (a < 350) // Convector, Duplicator
			{ p = 0; }
			else if (a < 400) // 21, 26
			{ t = true; p = 0; }
			else if (a < 450) // Amplifier
			{ p = 1; }
			else if (a < 500) // Expansion
			{ t = true; p = 1; }
			else if (a < 550) // Tome
			{ p = 2; }
			else if (a < 600) // Reanimator
			{ t = true; p = 2; }
			else if (a < 700) // Adventurous, Capricious, Generous
			{ p = 3; }
			else if (a < 800) // Cautious
			{ p = 4; }
			else if (a < 900) // Cowardly
			{ p = 5; }
			else if (a < 1200) // Prosperity
			{ p = 3; }
			
			// Same index rules as CheckRecipeStatus: 316 → [0,4], 363 → [0,19], 750 → [4,0] and
			// 1012 → [3,18].
			if (a >= 700 && a <= 900) { n = a % 100; n -= 50; } // Adventurous, Capricious, Generous, Cautious, Cowardly
			else { 
				n = a % 100; 
				if (a < 1000) { n -= 12; } else if (a >= 1000) { n += 6; }
				if(t) { n -= 50; n += 18; }
			} // Convector, Duplicator, Amplifier, Expansion, Tome, Reanimator, Prosperity
			
			if (ultLocksUnlocked [p, n] == 0) {
				return false;
			}
			else
			{
				return true;
			}
		}
		
		// Reached only when craftType is not 0, 1 or 2.
		return false;
	}




	/// <summary>
	/// Returns {page, slot} for an alchemy result id, with q choosing between two neighbouring
	/// slots. Page 0 holds 60, 65 and 70 at slots 0–5 and 61, 66 and 71 at slots 6–11, each as a (q
	/// &lt;= 3, q &gt; 3) pair. Page 1 holds 62, 67 and 72 as pairs at 0–5, and 63, 64, 68, 69, 73
	/// and 74 each in one fixed slot from 6 to 11. For example, 65 with q 5 gives [0,3]. Ids not
	/// listed leave p and n at 0.
	/// </summary>
	private int[] GetAlchemyIndex(int a, int q)
	{
        int p = 0;
        int n = 0;
        int[] r = new int[2];

        switch (a)
        {
            case 60:
                if (q <= 3) { p = 0; n = 0; }
                else { p = 0; n = 1; }
                break;
                
            case 61:
                if (q <= 3) { p = 0; n = 6; }
                else { p = 0; n = 7; }
                break;
                
            case 62:
                if (q <= 3) { p = 1; n = 0; }
                else { p = 1; n = 1; }
                break;

            case 63:
                p = 1; n = 6;
                break;
            
            case 64:
                p = 1; n = 7;
                break;
            
            case 65:
                if (q <= 3) { p = 0; n = 2; }
                else { p = 0; n = 3; }
                break;

            case 66:
                if (q <= 3) { p = 0; n = 8; }
                else { p = 0; n = 9; }
                break;
            
            case 67:
                if (q <= 3) { p = 1; n = 2; }
                else { p = 1; n = 3; }
                break;
            
            case 68:
                p = 1; n = 8;
                break;

            case 69:
                p = 1; n = 9;
                break;

            case 70:
                if (q <= 3) { p = 0; n = 4; }
                else { p = 0; n = 5; }
                break;

            case 71:
                if (q <= 3) { p = 0; n = 10; }
                else { p = 0; n = 11; }
                break;
                
            case 72:
                if (q <= 3) { p = 1; n = 4; }
                else { p = 1; n = 5; }
                break;

            case 73:
                p = 1; n = 10;
                break;

            case 74:
                p = 1; n = 11;
                break;
        }
        r[0] = p;
        r[1] = n;
        return r;
    }




    /// <summary>
    /// Plays the unlock sound, shows recipeVictory and plays its Animation for two seconds, then
    /// hides it again. The clip is loaded by path from a Resources folder. Volume is
    /// Menuu.soundLevel divided by 10, so a level of 7 plays at 0.7.
    /// </summary>
    private IEnumerator RecipeVictory()
	{
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/recipeUnlock"), Menuu.soundLevel / 10f);

		recipeVictory.SetActive (true);
		recipeVictory.GetComponent<Animation> ().Play ();
		// Execution pauses here for two seconds of scaled game time before the object is
		// deactivated.
		yield return new WaitForSeconds(2f);
		recipeVictory.SetActive (false);
	}



	/// <summary>
	/// Rolls a random result for slot crafting. In 15% of crafts one of the three slots is picked,
	/// and its id goes through a fixed table that yields q 1. The remaining crafts ignore the slots
	/// and draw from several id ranges with their own q ranges. The tier is 3 for a few table
	/// entries and is otherwise taken from GetRandomTier.
	/// </summary>
	private Item GetSlotCrafted()
	{
    	Item item = EmptyItem();

        int main = craft[0].id;
        int catalyst1 = craft[1].id;
        int catalyst2 = craft[2].id;

        // roll is 0–99. Each of the three craft slots is picked 5% of the time. The remaining 85%
        // go to the random branch, marked by catalyst 99.
        int roll = Random.Range(0, (100));
        int catalyst;
        int addTier = 0;

        // For example, roll 7 picks craft[1], roll 12 picks craft[2], and any roll from 15 to 99
        // takes the random branch.
        if (roll < 5) { catalyst = 0; } else if (roll < 10) { catalyst = 1; } else if (roll < 15) { catalyst = 2; } else { catalyst = 99; }
        int mat = 0;
        int result = 0;
        int q = 1;

        print("Num: " + roll);

        if (catalyst != 99) {
            // Only the twelve ids listed in the switch give a result. Any other id in the chosen
            // slot leaves result at 0, q at 1 and addTier at 0.
            mat = craft[catalyst].id;
            switch (mat)
            {
                case 104:
                    result = 495; // Garcinia 3
                    break;
                case 105:
                    result = 41; // Yellow Quartz 1
                    break;
                case 106:
                    result = 599; // Rainbow Opal 3
                    // The three entries with addTier 3 keep that tier; it is not rerolled at the
                    // end of the method.
                    addTier = 3;
                    break;
                case 114:
                    result = 906; // Diamond Dust 6
                    break;
                case 115:
                    result = 886; // Diamond 6
                    break;
                case 116:
                    result = 647; // Blue Diamond 3
                    addTier = 3;
                    break;
                case 124:
                    result = 596; // Gold Ingot 3
                    break;
                case 125:
                    result = 646; // Tiger's Eyes 3
                    break;
                case 126:
                    result = 549; // Amber 3
                    addTier = 3;
                    break;
                case 134:
                    result = 907; // Sapphire Dust 7
                    break;
                case 135:
                    result = 786; // Sapphire 6
                    break;
                case 136:
                    result = 499; // Larkspur 3
                    addTier = 3;
                    break;
            }
        } else {
            // randomRoll is 0–64. Values 0–24 (25 of 65) pick from the 101–136 groups, 25–39 (15 of 65)
            // give id 52, and 40–64 (25 of 65) pick from 1–36. Over all slot crafts that comes to
            // about 33%, 20% and 33%.
            int randomRoll = Random.Range(0, (65));
            if (randomRoll < 25) {
                // groupRoll is 0–3, so one of the four branches always sets result. Each range,
                // such as (101, 107), yields 101 to 106.
                int groupRoll = Random.Range(0, (4));
            
                if (groupRoll == 0) {
            	    result = Random.Range(101,107); // Paper, Feather, Block, Brick, Necklace, Hat
                } else if (groupRoll == 1) {
                    result = Random.Range(111,117); // Iron, Copper, Nugget, Dust, Bolt, Chime
                } else if (groupRoll == 2) {
                    result = Random.Range(121,127); // Sword, Dagger, Cannon, Bow, Shield, Armor
                } else if (groupRoll == 3) {
                    result = Random.Range(131,137); // Potion, Vial, Cape, Pot, Scepter,  Staff
                }
            } else if (randomRoll < 40) {
                result = 52;
                // q is between 500 and 3000, both inclusive, since the upper bound 3001 is
                // excluded.
                q = Random.Range(500, 3001);
            } else { 
		        int groupRoll = Random.Range(0, (4));
		        
		        if (groupRoll == 0) {
		    	    result = Random.Range(1,7); // Peridot, Ruby, Aquamarine, Amethyst, Jade, Emerald
		        } else if (groupRoll == 1) {
		            result = Random.Range(11,17); // Lucky Eye, Stone, Fortune, Jupiter, Venus, Moon
		        } else if (groupRoll == 2) {
		            result = Random.Range(21,27); // Balance, Temperance, Wealth, Iris, Unity, Orca
		        } else if (groupRoll == 3) {
		            result = Random.Range(31,37); // Power, Protection, Rhyolite, Gabbro, Diorite, Granodiorite
		        }
		        
                // Ids from these groups get q from 3 to 14.
                q = Random.Range(3, 15);
            }
        }


        // Every result whose tier was not fixed at 3 by the switch, including result 0, gets its
        // tier from GetRandomTier.
        if (addTier == 0) { addTier = GetRandomTier(); }

        // A new Item replaces the one from EmptyItem. In the slot branch q is still 1, because
        // only the random branch assigns q.
        item = new Item(result, q, 0, addTier, 0, new int[3] { 0, 0, 0 }, new int[3] { 0, 0, 0 });

        return item;
    }


}
