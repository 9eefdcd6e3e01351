/*
 * Three lookups on GameScript that read and write no fields: a table from equipment id to six stat
 * bonuses, a table from class number to display name, and an arithmetic mapping from item id to
 * emblem number. Because none of them holds state, they can be called in any order and as often as
 * needed, and the same input always gives equal results. Input the tables do not list does not
 * throw; the stat table falls back to six zeros and the class table to an empty string. The stat
 * ids fall in the weapon, shield, helmet, armour and ring bands that GetItemName names, though a
 * few ids have a row but no name, or a name but no row.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Maps an equipment id to its six base stat bonuses. Each call returns a newly created array,
	/// so a caller may change the result without affecting what later calls return. Every row holds
	/// exactly six values, and a position means the same stat across items. A shorter row would
	/// make index 5 throw IndexOutOfRangeException for any caller that reads it.
	/// </summary>
	private int[] GetGearBaseStats(int id) {
		// Gives stats a definite value before the switch. Every branch below, default included,
		// replaces it with its own six-element literal, so the array returned is always the one
		// built by the matched case.
		int[] stats = new int[6];
		// Ids are grouped by hundreds, with gaps such as 306 to 311 and 330 to 344. An id in a
		// gap, a negative id or anything above 907 falls through to the default row. C# rejects a
		// repeated case label at compile time, so each id can appear only once.
		switch (id) {
		// Example: GetGearBaseStats(302) gives {1,2,0,0,0,0}, so position 1 holds 2.
		// GetGearBaseStats(306) gives six zeros.
		case 300: stats = new int[]{1,1,1,0,0,0}; break;
		// Every sword row, from 300 to 349, has at least 1 in position 1. The starter rows 300 to
		// 305 each sum to 3; for 301, 0+1+1+0+1+0 = 3.
		case 301: stats = new int[]{0,1,1,0,1,0}; break;
		case 302: stats = new int[]{1,2,0,0,0,0}; break;
		case 303: stats = new int[]{1,1,0,0,0,1}; break;
		case 304: stats = new int[]{0,1,0,2,0,0}; break;
		case 305: stats = new int[]{0,1,1,0,0,1}; break;
		case 312: stats = new int[]{1,2,1,0,0,2}; break;
		case 313: stats = new int[]{1,3,1,0,1,0}; break;
		case 314: stats = new int[]{2,2,2,0,0,0}; break;
		case 315: stats = new int[]{0,3,1,0,2,0}; break;
		case 316: stats = new int[]{0,2,1,2,1,0}; break;
		case 317: stats = new int[]{0,2,1,0,3,0}; break;
		case 318: stats = new int[]{1,3,0,0,0,2}; break;
		case 319: stats = new int[]{1,3,0,0,2,0}; break;
		case 320: stats = new int[]{3,3,0,0,0,0}; break;
		case 321: stats = new int[]{1,2,0,0,2,2}; break;
		case 322: stats = new int[]{1,3,0,0,2,0}; break;
		case 323: stats = new int[]{0,2,0,0,2,3}; break;
		case 324: stats = new int[]{0,3,0,3,0,0}; break;
		case 325: stats = new int[]{1,2,0,3,0,0}; break;
		case 326: stats = new int[]{0,2,0,3,0,1}; break;
		case 327: stats = new int[]{0,3,1,0,1,1}; break;
		case 328: stats = new int[]{3,3,0,0,0,0}; break;
		case 329: stats = new int[]{0,2,2,2,2,2}; break;
		// 345 holds 15 at position 1, the largest single value in any row of the table. The next
		// largest is 9, at position 1 of 786 and 886.
		case 345: stats = new int[]{2,15,0,0,0,0}; break;
		case 346: stats = new int[]{0,4,0,4,0,0}; break;
		case 347: stats = new int[]{0,4,0,0,4,0}; break;
		case 348: stats = new int[]{0,1,1,0,1,1}; break;
		case 349: stats = new int[]{1,5,0,0,0,0}; break;
		// Lance rows, from 350 to 399, also all have at least 1 in position 1. Rows 350 to 355
		// each sum to 4; for 350, 1+2+1 = 4.
		case 350: stats = new int[]{1,2,1,0,0,0}; break;
		case 351: stats = new int[]{2,1,1,0,0,0}; break;
		case 352: stats = new int[]{2,2,0,0,0,0}; break;
		case 353: stats = new int[]{0,2,0,0,0,2}; break;
		case 354: stats = new int[]{0,2,0,0,2,0}; break;
		case 355: stats = new int[]{0,2,1,0,0,1}; break;
		// 356 to 361 copy 350 to 355 row for row, so 356 matches 350 and 361 matches 355.
		// GetItemName gives an empty name for 356 to 361, even though they have stats here.
		case 356: stats = new int[]{1,2,1,0,0,0}; break;
		case 357: stats = new int[]{2,1,1,0,0,0}; break;
		case 358: stats = new int[]{2,2,0,0,0,0}; break;
		case 359: stats = new int[]{0,2,0,0,0,2}; break;
		case 360: stats = new int[]{0,2,0,0,2,0}; break;
		case 361: stats = new int[]{0,2,1,0,0,1}; break;
		// 362, 363 and 364 share one set of values, as do several other neighbouring ids. Each
		// still needs its own case, because an unlisted id gets zeros.
		case 362: stats = new int[]{2,3,2,0,0,0}; break;
		case 363: stats = new int[]{2,3,2,0,0,0}; break;
		case 364: stats = new int[]{2,3,2,0,0,0}; break;
		case 365: stats = new int[]{3,2,2,0,0,2}; break;
		case 366: stats = new int[]{3,3,0,0,2,0}; break;
		case 367: stats = new int[]{3,2,2,0,0,2}; break;
		case 368: stats = new int[]{2,3,0,3,0,0}; break;
		case 369: stats = new int[]{2,3,0,0,3,0}; break;
		case 370: stats = new int[]{2,3,0,0,0,3}; break;
		case 371: stats = new int[]{2,3,0,0,2,2}; break;
		case 372: stats = new int[]{0,3,0,2,2,2}; break;
		case 373: stats = new int[]{2,3,0,0,2,2}; break;
		case 374: stats = new int[]{0,2,0,0,5,0}; break;
		case 375: stats = new int[]{0,2,0,0,2,4}; break;
		case 376: stats = new int[]{0,3,0,0,3,2}; break;
		case 377: stats = new int[]{2,3,3,0,0,2}; break;
		case 378: stats = new int[]{0,3,3,0,2,2}; break;
		case 379: stats = new int[]{0,3,3,0,0,3}; break;
		case 397: stats = new int[]{0,5,0,0,0,2}; break;
		case 398: stats = new int[]{3,2,2,0,0,2}; break;
		case 399: stats = new int[]{2,5,0,0,0,0}; break;
		// Gun rows, from 400 to 449, all have at least 1 in position 2. Position 1 is 0 in each of
		// them except 416.
		case 400: stats = new int[]{1,0,1,1,0,0}; break;
		case 401: stats = new int[]{0,0,1,0,2,0}; break;
		case 402: stats = new int[]{0,0,1,0,1,2}; break;
		case 403: stats = new int[]{2,0,1,0,0,0}; break;
		case 404: stats = new int[]{1,0,2,0,0,0}; break;
		case 405: stats = new int[]{0,0,2,1,0,0}; break;
		// 406 and 407 have no case here, so GetItemName names them while this method returns six
		// zeros for them. Cannons 456 and 457 and gauntlets 506 and 507 are in the same position.
		case 412: stats = new int[]{1,0,2,2,0,2}; break;
		case 413: stats = new int[]{0,0,4,2,0,0}; break;
		case 414: stats = new int[]{1,0,2,3,0,0}; break;
		case 415: stats = new int[]{2,0,2,0,3,0}; break;
		case 416: stats = new int[]{2,2,2,0,2,0}; break;
		case 417: stats = new int[]{0,0,4,2,0,0}; break;
		case 418: stats = new int[]{0,0,2,0,1,4}; break;
		case 419: stats = new int[]{0,0,3,0,1,3}; break;
		case 420: stats = new int[]{1,0,2,4,0,0}; break;
		case 421: stats = new int[]{2,0,2,4,0,0}; break;
		case 422: stats = new int[]{2,0,3,3,0,0}; break;
		case 423: stats = new int[]{4,0,2,1,0,0}; break;
		case 424: stats = new int[]{0,0,3,2,0,3}; break;
		case 425: stats = new int[]{0,0,4,2,0,0}; break;
		case 426: stats = new int[]{1,0,2,4,0,0}; break;
		case 427: stats = new int[]{0,0,3,2,0,3}; break;
		case 428: stats = new int[]{0,0,3,3,0,0}; break;
		case 429: stats = new int[]{0,0,3,2,3,0}; break;
		case 447: stats = new int[]{2,0,5,7,0,0}; break;
		case 448: stats = new int[]{2,0,2,2,2,0}; break;
		// 449 and 499, the last ids of the gun and cannon bands, share the row {5,0,5,0,0,0},
		// which sums to 10.
		case 449: stats = new int[]{5,0,5,0,0,0}; break;
		// Cannon rows, from 450 to 499, all have at least 1 in position 2, as the gun rows do.
		case 450: stats = new int[]{1,0,2,1,0,0}; break;
		case 451: stats = new int[]{0,0,2,0,1,0}; break;
		case 452: stats = new int[]{0,0,2,1,0,1}; break;
		case 453: stats = new int[]{1,0,2,0,0,0}; break;
		case 454: stats = new int[]{2,0,2,0,0,0}; break;
		case 455: stats = new int[]{0,0,2,0,3,0}; break;
		// 462, 463 and 464 share {2,0,3,2,0,0}, and 465, 466 and 467 share {0,0,3,0,3,0}.
		case 462: stats = new int[]{2,0,3,2,0,0}; break;
		case 463: stats = new int[]{2,0,3,2,0,0}; break;
		case 464: stats = new int[]{2,0,3,2,0,0}; break;
		case 465: stats = new int[]{0,0,3,0,3,0}; break;
		case 466: stats = new int[]{0,0,3,0,3,0}; break;
		case 467: stats = new int[]{0,0,3,0,3,0}; break;
		case 468: stats = new int[]{3,0,3,2,0,0}; break;
		case 469: stats = new int[]{0,3,3,0,0,2}; break;
		case 470: stats = new int[]{0,2,3,2,0,2}; break;
		case 471: stats = new int[]{2,0,3,3,0,0}; break;
		case 472: stats = new int[]{2,0,3,0,3,0}; break;
		case 473: stats = new int[]{2,0,3,0,0,3}; break;
		case 474: stats = new int[]{3,0,3,2,0,0}; break;
		case 475: stats = new int[]{3,0,3,0,0,2}; break;
		// 476 repeats 474's row {3,0,3,2,0,0}, and 479 repeats 478's row {0,0,3,2,3,0}.
		case 476: stats = new int[]{3,0,3,2,0,0}; break;
		case 477: stats = new int[]{2,0,3,0,3,0}; break;
		case 478: stats = new int[]{0,0,3,2,3,0}; break;
		case 479: stats = new int[]{0,0,3,2,3,0}; break;
		case 495: stats = new int[]{0,0,4,8,0,0}; break;
		case 496: stats = new int[]{2,2,2,2,2,2}; break;
		case 497: stats = new int[]{0,0,4,0,3,0}; break;
		case 498: stats = new int[]{2,0,2,3,0,0}; break;
		case 499: stats = new int[]{5,0,5,0,0,0}; break;
		// Gauntlet rows, from 500 to 549, all have at least 1 in position 4. 546 and 549 share
		// {5,0,0,0,5,0}.
		case 500: stats = new int[]{1,0,0,1,1,0}; break;
		case 501: stats = new int[]{1,0,1,0,2,0}; break;
		case 502: stats = new int[]{0,0,0,2,2,1}; break;
		case 503: stats = new int[]{1,0,0,0,2,0}; break;
		case 504: stats = new int[]{1,0,0,0,2,1}; break;
		case 505: stats = new int[]{2,0,0,0,1,0}; break;
		case 512: stats = new int[]{2,0,0,0,2,3}; break;
		case 513: stats = new int[]{2,0,0,2,2,0}; break;
		case 514: stats = new int[]{0,0,0,2,2,3}; break;
		case 515: stats = new int[]{1,0,0,0,3,3}; break;
		case 516: stats = new int[]{1,0,3,0,3,0}; break;
		case 517: stats = new int[]{1,0,2,0,3,0}; break;
		case 518: stats = new int[]{0,0,0,2,3,3}; break;
		case 519: stats = new int[]{0,0,0,4,3,1}; break;
		case 520: stats = new int[]{0,0,0,2,3,3}; break;
		case 521: stats = new int[]{1,0,3,0,3,0}; break;
		case 522: stats = new int[]{1,0,2,2,3,0}; break;
		case 523: stats = new int[]{1,4,0,0,3,0}; break;
		case 524: stats = new int[]{3,0,0,0,3,3}; break;
		case 525: stats = new int[]{1,4,0,0,3,0}; break;
		case 526: stats = new int[]{3,0,0,3,3,0}; break;
		case 527: stats = new int[]{2,0,3,0,3,0}; break;
		case 528: stats = new int[]{2,0,3,0,3,0}; break;
		case 529: stats = new int[]{2,0,0,0,3,2}; break;
		case 546: stats = new int[]{5,0,0,0,5,0}; break;
		case 547: stats = new int[]{0,0,0,4,4,0}; break;
		case 548: stats = new int[]{2,0,0,2,2,1}; break;
		case 549: stats = new int[]{5,0,0,0,5,0}; break;
		// Staff rows, from 550 to 599, have at least 1 in position 5, with one exception: 596,
		// which is all zeros.
		case 550: stats = new int[]{1,0,0,0,1,1}; break;
		case 551: stats = new int[]{0,0,0,1,1,2}; break;
		case 552: stats = new int[]{2,0,0,0,2,1}; break;
		case 553: stats = new int[]{1,0,0,2,0,2}; break;
		case 554: stats = new int[]{0,0,0,0,2,2}; break;
		case 555: stats = new int[]{3,0,0,0,0,2}; break;
		// 556 to 561 copy 550 to 555 row for row, as the lance block does at 356 to 361, and
		// GetItemName gives none of them a name either.
		case 556: stats = new int[]{1,0,0,0,1,1}; break;
		case 557: stats = new int[]{0,0,0,1,1,2}; break;
		case 558: stats = new int[]{2,0,0,0,2,1}; break;
		case 559: stats = new int[]{1,0,0,2,0,2}; break;
		case 560: stats = new int[]{0,0,0,0,2,2}; break;
		case 561: stats = new int[]{3,0,0,0,0,2}; break;
		case 562: stats = new int[]{2,0,0,0,2,2}; break;
		case 563: stats = new int[]{2,0,0,0,2,3}; break;
		case 564: stats = new int[]{2,0,0,0,2,2}; break;
		case 565: stats = new int[]{0,0,0,2,2,2}; break;
		case 566: stats = new int[]{0,0,0,2,2,3}; break;
		case 567: stats = new int[]{0,3,0,2,0,3}; break;
		case 568: stats = new int[]{2,0,0,0,3,2}; break;
		case 569: stats = new int[]{2,0,0,0,3,2}; break;
		case 570: stats = new int[]{2,0,0,0,3,3}; break;
		case 571: stats = new int[]{2,0,0,4,0,2}; break;
		case 572: stats = new int[]{2,0,0,2,0,3}; break;
		case 573: stats = new int[]{2,0,0,2,0,3}; break;
		case 574: stats = new int[]{0,0,0,0,3,3}; break;
		case 575: stats = new int[]{0,3,0,0,1,3}; break;
		case 576: stats = new int[]{0,0,0,0,3,3}; break;
		// 577, 578 and 579 share {3,0,0,1,1,3}, which sums to 8.
		case 577: stats = new int[]{3,0,0,1,1,3}; break;
		case 578: stats = new int[]{3,0,0,1,1,3}; break;
		case 579: stats = new int[]{3,0,0,1,1,3}; break;
		case 595: stats = new int[]{5,0,0,1,7,7}; break;
		// 596 is listed with all zeros, which is the same result the default gives an unlisted id.
		// The returned stats alone cannot tell the two apart.
		case 596: stats = new int[]{0,0,0,0,0,0}; break;
		case 597: stats = new int[]{0,0,0,4,2,2}; break;
		case 598: stats = new int[]{0,0,0,4,2,2}; break;
		case 599: stats = new int[]{5,0,0,0,0,5}; break;
		case 600: stats = new int[]{1,1,1,0,0,0}; break;
		case 601: stats = new int[]{2,1,0,0,0,0}; break;
		case 602: stats = new int[]{2,0,1,0,0,0}; break;
		case 603: stats = new int[]{1,0,0,1,1,1}; break;
		case 604: stats = new int[]{1,0,0,1,0,2}; break;
		case 605: stats = new int[]{1,0,0,1,2,1}; break;
		// 612 and 614 share {2,1,3,0,0,0}, and 621 and 624 share {2,0,0,2,0,2}.
		case 612: stats = new int[]{2,1,3,0,0,0}; break;
		case 613: stats = new int[]{2,3,1,0,0,0}; break;
		case 614: stats = new int[]{2,1,3,0,0,0}; break;
		case 615: stats = new int[]{3,2,1,0,0,0}; break;
		case 616: stats = new int[]{3,2,0,1,0,0}; break;
		case 617: stats = new int[]{3,2,0,0,1,0}; break;
		case 618: stats = new int[]{3,1,2,0,0,0}; break;
		case 619: stats = new int[]{3,0,2,1,0,0}; break;
		case 620: stats = new int[]{3,0,2,0,0,1}; break;
		case 621: stats = new int[]{2,0,0,2,0,2}; break;
		case 622: stats = new int[]{2,0,0,2,2,0}; break;
		case 623: stats = new int[]{2,0,0,0,2,2}; break;
		// GetItemName calls both 624 and 628 Blood Shield, yet their rows differ: 624 is
		// {2,0,0,2,0,2} and 628 is {2,0,0,1,3,0}. A display name therefore cannot stand in for the
		// id when looking up stats.
		case 624: stats = new int[]{2,0,0,2,0,2}; break;
		case 625: stats = new int[]{0,2,0,2,0,2}; break;
		case 626: stats = new int[]{0,0,2,2,0,2}; break;
		case 627: stats = new int[]{2,0,0,0,3,1}; break;
		case 628: stats = new int[]{2,0,0,1,3,0}; break;
		case 629: stats = new int[]{2,2,0,0,0,2}; break;
		case 646: stats = new int[]{4,4,0,0,0,0}; break;
		case 647: stats = new int[]{4,2,2,2,2,2}; break;
		case 648: stats = new int[]{3,1,1,1,1,1}; break;
		case 700: stats = new int[]{1,2,1,0,0,2}; break;
		case 701: stats = new int[]{2,0,2,1,0,0}; break;
		case 702: stats = new int[]{1,0,2,2,0,0}; break;
		case 703: stats = new int[]{2,0,1,0,2,1}; break;
		case 704: stats = new int[]{2,2,0,1,0,0}; break;
		case 705: stats = new int[]{1,0,0,2,1,2}; break;
		case 706: stats = new int[]{1,1,2,0,2,0}; break;
		case 707: stats = new int[]{3,2,0,0,0,0}; break;
		case 708: stats = new int[]{1,2,0,0,2,0}; break;
		case 709: stats = new int[]{1,0,2,2,0,1}; break;
		case 710: stats = new int[]{1,2,2,2,0,0}; break;
		case 711: stats = new int[]{1,0,0,0,2,2}; break;
		// 712, 713 and 714 each put 3 on a different pair of positions and 1 on the other four, so
		// each sums to 10. 712 raises positions 0 and 1, 713 raises 2 and 3, and 714 raises 4 and
		// 5.
		case 712: stats = new int[]{3,3,1,1,1,1}; break;
		case 713: stats = new int[]{1,1,3,3,1,1}; break;
		case 714: stats = new int[]{1,1,1,1,3,3}; break;
		// 725 and 726 sit between the 714 and 730 runs. Ids 715 to 724 and 727 to 729 have no case
		// and get zeros.
		case 725: stats = new int[]{1,0,2,2,0,1}; break;
		case 726: stats = new int[]{3,1,1,2,0,1}; break;
		// 730 and 731 match 830 and 831, but 732 is {0,0,0,4,0,4} while 832 is {0,0,0,0,4,4}, so
		// the helmet and armour of one set can differ.
		case 730: stats = new int[]{0,5,0,0,0,0}; break;
		case 731: stats = new int[]{0,0,0,4,4,0}; break;
		case 732: stats = new int[]{0,0,0,4,0,4}; break;
		case 733: stats = new int[]{3,3,3,3,3,3}; break;
		case 734: stats = new int[]{0,0,0,4,0,4}; break;
		case 735: stats = new int[]{7,2,0,2,0,0}; break;
		case 736: stats = new int[]{0,0,5,0,0,0}; break;
		case 737: stats = new int[]{0,5,0,0,0,0}; break;
		case 738: stats = new int[]{0,0,0,0,4,4}; break;
		// 739, 740 and 741 each differ from 839, 840 and 841, while 742 and 842 share
		// {7,0,0,0,5,7}.
		case 739: stats = new int[]{0,0,0,0,7,0}; break;
		case 740: stats = new int[]{0,7,0,0,0,0}; break;
		case 741: stats = new int[]{0,0,7,0,0,0}; break;
		case 742: stats = new int[]{7,0,0,0,5,7}; break;
		case 750: stats = new int[]{2,3,2,0,3,3}; break;
		case 751: stats = new int[]{2,3,3,0,0,3}; break;
		case 752: stats = new int[]{3,4,2,0,0,2}; break;
		case 753: stats = new int[]{2,0,3,4,0,0}; break;
		case 754: stats = new int[]{2,0,3,2,3,1}; break;
		case 755: stats = new int[]{3,0,3,2,0,3}; break;
		case 756: stats = new int[]{2,0,3,3,0,3}; break;
		case 757: stats = new int[]{2,3,3,3,0,0}; break;
		case 758: stats = new int[]{2,0,3,3,3,0}; break;
		case 759: stats = new int[]{1,0,3,4,3,2}; break;
		case 760: stats = new int[]{1,3,0,0,4,0}; break;
		case 761: stats = new int[]{1,0,3,0,2,4}; break;
		case 762: stats = new int[]{3,3,0,2,0,3}; break;
		case 763: stats = new int[]{5,3,0,3,0,2}; break;
		case 764: stats = new int[]{3,3,0,2,3,0}; break;
		case 765: stats = new int[]{2,0,0,3,3,3}; break;
		case 766: stats = new int[]{2,3,0,3,2,3}; break;
		case 767: stats = new int[]{2,0,3,3,2,3}; break;
		case 768: stats = new int[]{2,2,3,3,3,0}; break;
		case 769: stats = new int[]{2,2,3,0,3,3}; break;
		case 770: stats = new int[]{2,3,3,0,3,0}; break;
		case 771: stats = new int[]{5,3,0,0,0,3}; break;
		case 772: stats = new int[]{5,3,3,0,0,0}; break;
		case 773: stats = new int[]{5,3,0,4,0,0}; break;
		case 774: stats = new int[]{1,3,3,3,3,0}; break;
		case 775: stats = new int[]{2,3,0,0,3,3}; break;
		case 776: stats = new int[]{2,4,0,1,4,0}; break;
		case 777: stats = new int[]{2,3,3,3,0,2}; break;
		case 778: stats = new int[]{4,0,3,3,3,0}; break;
		case 779: stats = new int[]{3,0,3,3,0,3}; break;
		// 780, 781 and 782 repeat 777, 778 and 779 in that order.
		case 780: stats = new int[]{2,3,3,3,0,2}; break;
		case 781: stats = new int[]{4,0,3,3,3,0}; break;
		case 782: stats = new int[]{3,0,3,3,0,3}; break;
		case 783: stats = new int[]{3,3,0,0,3,3}; break;
		case 784: stats = new int[]{3,0,3,0,3,3}; break;
		case 785: stats = new int[]{3,0,0,3,3,3}; break;
		case 786: stats = new int[]{0,9,0,0,0,0}; break;
		// 801 through 811 carry the same values as 701 through 711, but 800 and 812 differ from
		// 700 and 712. Each row is its own literal, so editing one block leaves the other
		// unchanged.
		case 800: stats = new int[]{1,2,1,0,0,0}; break;
		case 801: stats = new int[]{2,0,2,1,0,0}; break;
		case 802: stats = new int[]{1,0,2,2,0,0}; break;
		case 803: stats = new int[]{2,0,1,0,2,1}; break;
		case 804: stats = new int[]{2,2,0,1,0,0}; break;
		case 805: stats = new int[]{1,0,0,2,1,2}; break;
		case 806: stats = new int[]{1,1,2,0,2,0}; break;
		case 807: stats = new int[]{3,2,0,0,0,0}; break;
		case 808: stats = new int[]{1,2,0,0,2,0}; break;
		case 809: stats = new int[]{1,0,2,2,0,1}; break;
		case 810: stats = new int[]{1,2,2,2,0,0}; break;
		case 811: stats = new int[]{1,0,0,0,2,2}; break;
		// 812 is {3,2,2,2,2,2}, which sums to 13, while 712, the first of the three helmets it
		// pairs with, is {3,3,1,1,1,1}, which sums to 10.
		case 812: stats = new int[]{3,2,2,2,2,2}; break;
		case 830: stats = new int[]{0,5,0,0,0,0}; break;
		case 831: stats = new int[]{0,0,0,4,4,0}; break;
		case 832: stats = new int[]{0,0,0,0,4,4}; break;
		// 839 to 842 have rows, but 833 to 838 have no case and get zeros.
		case 839: stats = new int[]{5,0,0,0,5,2}; break;
		case 840: stats = new int[]{5,5,0,0,2,0}; break;
		case 841: stats = new int[]{5,0,5,2,0,0}; break;
		case 842: stats = new int[]{7,0,0,0,5,7}; break;
		// 850 through 886 repeat 750 through 786 row for row. Nothing links the two blocks, so a
		// change in one is not reflected in the other.
		case 850: stats = new int[]{2,3,2,0,3,3}; break;
		case 851: stats = new int[]{2,3,3,0,0,3}; break;
		case 852: stats = new int[]{3,4,2,0,0,2}; break;
		case 853: stats = new int[]{2,0,3,4,0,0}; break;
		case 854: stats = new int[]{2,0,3,2,3,1}; break;
		case 855: stats = new int[]{3,0,3,2,0,3}; break;
		case 856: stats = new int[]{2,0,3,3,0,3}; break;
		case 857: stats = new int[]{2,3,3,3,0,0}; break;
		case 858: stats = new int[]{2,0,3,3,3,0}; break;
		case 859: stats = new int[]{1,0,3,4,3,2}; break;
		case 860: stats = new int[]{1,3,0,0,4,0}; break;
		case 861: stats = new int[]{1,0,3,0,2,4}; break;
		case 862: stats = new int[]{3,3,0,2,0,3}; break;
		case 863: stats = new int[]{5,3,0,3,0,2}; break;
		case 864: stats = new int[]{3,3,0,2,3,0}; break;
		case 865: stats = new int[]{2,0,0,3,3,3}; break;
		case 866: stats = new int[]{2,3,0,3,2,3}; break;
		case 867: stats = new int[]{2,0,3,3,2,3}; break;
		case 868: stats = new int[]{2,2,3,3,3,0}; break;
		case 869: stats = new int[]{2,2,3,0,3,3}; break;
		case 870: stats = new int[]{2,3,3,0,3,0}; break;
		case 871: stats = new int[]{5,3,0,0,0,3}; break;
		case 872: stats = new int[]{5,3,3,0,0,0}; break;
		case 873: stats = new int[]{5,3,0,4,0,0}; break;
		case 874: stats = new int[]{1,3,3,3,3,0}; break;
		case 875: stats = new int[]{2,3,0,0,3,3}; break;
		case 876: stats = new int[]{2,4,0,1,4,0}; break;
		case 877: stats = new int[]{2,3,3,3,0,2}; break;
		case 878: stats = new int[]{4,0,3,3,3,0}; break;
		case 879: stats = new int[]{3,0,3,3,0,3}; break;
		case 880: stats = new int[]{2,3,3,3,0,2}; break;
		case 881: stats = new int[]{4,0,3,3,3,0}; break;
		case 882: stats = new int[]{3,0,3,3,0,3}; break;
		case 883: stats = new int[]{3,3,0,0,3,3}; break;
		case 884: stats = new int[]{3,0,3,0,3,3}; break;
		case 885: stats = new int[]{3,0,0,3,3,3}; break;
		case 886: stats = new int[]{0,9,0,0,0,0}; break;
		// Rings 900 to 907 have rows. GetItemName also names 908 to 910, which reach the default
		// here and get zeros.
		case 900: stats = new int[]{1,2,1,0,0,0}; break;
		case 901: stats = new int[]{1,0,0,1,2,1}; break;
		case 902: stats = new int[]{1,0,0,0,1,2}; break;
		case 903: stats = new int[]{0,2,2,1,0,0}; break;
		case 904: stats = new int[]{2,0,2,1,0,0}; break;
		case 905: stats = new int[]{0,5,2,0,0,0}; break;
		// 906 is {6,6,0,0,0,0}, the only ring row with a value above 5.
		case 906: stats = new int[]{6,6,0,0,0,0}; break;
		case 907: stats = new int[]{0,0,0,0,3,3}; break;
		// Zero row for any id not listed above. The caller always gets an array of six, never null
		// and never a shorter one.
		default: stats = new int[]{0,0,0,0,0,0}; break;
		}
		return stats;
	}

	/// <summary>
	/// Maps a class number to its display name. Only 0 to 14 are named. Any other value, including
	/// a negative one, returns string.Empty rather than null, so callers can test the result with
	/// string.IsNullOrEmpty or a Length of 0. Names may contain a space, as "Bounty Hunter" does.
	/// </summary>
	private string GetClassName(int classId) {
		// The switch below has no default, so for any classId outside 0 to 14 this initial value
		// is what gets returned.
		string name = string.Empty;
		switch (classId) {
		// 0 is a named class, so a classId left at its default int value of 0 gives Enforcer
		// rather than an empty string.
		case 0: name = "Enforcer"; break;
		case 1: name = "Gunner"; break;
		case 2: name = "Machinist"; break;
		case 3: name = "Darkmage"; break;
		case 4: name = "Aethermage"; break;
		case 5: name = "Blademaster"; break;
		case 6: name = "Dragoon"; break;
		case 7: name = "Spellblade"; break;
		case 8: name = "Aetherknight"; break;
		case 9: name = "Bounty Hunter"; break;
		case 10: name = "Gunmage"; break;
		case 11: name = "Commander"; break;
		case 12: name = "Datamancer"; break;
		case 13: name = "Alchemist"; break;
		case 14: name = "Arcanist"; break;
		}
		return name;
	}

	/// <summary>
	/// Derives an emblem number by adding 100 to the item id: 300 gives 400, and 907 gives 1007. No
	/// lookup is made, so every int gets an answer whether or not it is a listed item. 400 is
	/// itself a gear id in the stats table, so emblem numbers and item ids share one number range.
	/// A caller must track which kind of number it holds.
	/// </summary>
	private int GetEmblemID(int id) {
		// Unless the project compiles with overflow checking, an id within 99 of int.MaxValue
		// wraps to a large negative number instead of throwing.
		int eID = id + 100;
		// For material ids the result lands on GetItemName's emblem ids: 25 Shiny Scale gives 125
		// Shiny Emblem. An id in a material gap, such as 7, gives 107, which GetItemName leaves
		// unnamed.
		return eID;
	}
}
