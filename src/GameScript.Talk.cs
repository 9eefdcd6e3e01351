/*
 * Runs one step of an in-game conversation. The speaker id (idA), the stage (idB) and the line
 * index (idC) select the speaker's name and portrait and one line of text for menuTalking; once
 * the index passes the last line, Talk starts ExitTalking instead. The arguments are copied into
 * curA, curB and curC, and most branches add one to curC after sending a line, so the stored
 * triple points at the next step of the same talk. Some steps also change shared state:
 * allegianceQuest with LevelUpAllegiance, saved quest, arena and portal values, inventory slots,
 * SpawnerScript counters and dropped item objects. The branch chosen depends on
 * Menuu.curAllegiance, allegianceQuest, the choice field and, for gifts, random rolls.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour {
	/// <summary>
	/// Each call sends at most one line. idA picks the speaker, idB a stage in that speaker's story
	/// (for id 99, which warning to show) and idC the position within that stage. A speaker id that
	/// matches no branch only changes the portrait and the stored state. The name shown is then
	/// whatever the previous call left.
	/// </summary>
	public void Talk(int idA, int idB, int idC) {
		// The hover tooltip is hidden on every call, including calls that only close the dialogue.
		hoverItem.SetActive (false);
		// An idA of -1 leaves an open inventory alone; any other id closes it before the dialogue
		// box is used.
		if (inventoryOpen && idA != -1) {
			inventoryMain.SetActive(false);
			inventoryOpen = false;
		}
		//NPC's:
		//0 HelpBot
		//1 Cap. Atlas
		//2 WorkBot
		//3 Gafgard
		//4 Flora
		//5 Minister Odin
		//6 Kylocke, Mystery Gifts
		//7 Card Collector Guy
		//8 Lenny
		//9 Shroomknight Wallace
		//10 Gromwell
		//11 Cobalt Mage Perceval
		//12 Dragonslayer Ringabolt
		//13 Winston the Dune Dredger
		//14 Seizer
		//15 Bolgon
		//16 Merchant (Lenny comments on him)
		//17 Atlas' body
		//18 Roland (rebel against federation)
		//19 Effie (against Rebellion)
		//20 Ringabolt's body
		//21 Faust
		//22 Commander Zeig

		//MONSTERS
		//99 Lenny

		int portrait = idA;
		// Speaker 16 is voiced by Lenny, so it borrows portrait 8. Every other id loads the
		// portrait with its own number; idA 21, for example, loads "mat/por/portrait21".
		if (idA == 16) {
			portrait = 8;
		}

		// The material is looked up by name on every call, with the speaker number added to a
		// fixed path, so each id that is used needs an asset with that exact name.
		talkingPortrait.GetComponent<Renderer> ().material = Resources.Load ("mat/por/portrait" + portrait) as Material;
		// The arguments are stored before any branch runs. Branches that jump to a later stage
		// (Atlas stages 6 and 7, Faust stage 7) can then overwrite curB and curC, and branches
		// that only show a line just add one to curC.
		curA = idA;
		curB = idB;
		curC = idC;
		// Ids 99 to 103 are monster and boss speakers. None of them checks allegiance; each shows
		// its text and exits on a later step.
		if (idA == 99) {
			txtTalkingName[0].text = "Lenny";
			// For these warnings idB chooses the text and idC is only 0 or 1. curC is raised
			// before the text is chosen. An idB with no text of its own (24 to 29, or above 32)
			// therefore sends nothing but still moves to step 1, which exits.
			if (idC == 0) {
				curC++;
				if(idB==0){
					// SendMessage calls a method named Set on the components of menuTalking and
					// passes it the string; the \n sequences break the line inside the dialogue
					// box.
					menuTalking.SendMessage("Set","LOOK OUT! Urugorak is heading your way and he looks\nhungry!!!");
				}else if(idB==1){
					menuTalking.SendMessage("Set","I'd be careful touching those vines if I were you.");
				}else if(idB==2){
					menuTalking.SendMessage("Set","I'm picking up a massive heat source in the area. Be\ncareful.");
				}else if(idB==3){
					menuTalking.SendMessage("Set","Oh no, it's a Hivemind! RUN TO THE PORTALS!!!");
				}else if(idB==4){
					menuTalking.SendMessage("Set","Some say these caverns are home to Rock Scarabs.");
				}else if(idB==5){
					menuTalking.SendMessage("Set","Don't mine the ore deposits. Rock Scarabs don't like\nthat.");
				}else if(idB==6){
					menuTalking.SendMessage("Set","A Rock Scarab! GET OUTTA THERE!!!");
				}else if(idB==7){
					menuTalking.SendMessage("Set","Shroomys may seem nice, but I wouldn't get too close.\nCan you believe some folks keep em as pets?");
				}else if(idB==8){
					menuTalking.SendMessage("Set","Oh no... Report's coming in now about a Bully Shroom in\nthe area. Quit killing his friends!");
				}else if(idB==9){
					menuTalking.SendMessage("Set","YOU'RE DONE FOR!!! GET TO THE PORTALS NOW!");
				}else if(idB==10){
					menuTalking.SendMessage("Set","Hey "+Menuu.curName+", something doesn't feel right...");
				}else if(idB==11){
					menuTalking.SendMessage("Set","Space Pirates! They've come to steal your loot!!!");
				}else if(idB==12){
					menuTalking.SendMessage("Set","My sensors show there's a GLITTERBUG in the area. Try\nto catch it for some great resources!");
				}else if(idB==13){
					menuTalking.SendMessage("Set","Incoming Meteor Shower! Get outta there, cadet!");
				}else if(idB==14){
					menuTalking.SendMessage("Set","Touching those Plague Hives makes the Plague Beast\nvunerable!");
				}else if(idB==15){
					menuTalking.SendMessage("Set","He's vulnerable! Attack him now!");
				}else if(idB==16){
					menuTalking.SendMessage("Set","Careful, cadet. The Infernal Watcherdemon is insanely powerful!");
				}else if(idB==17){
					menuTalking.SendMessage("Set","The Destroyer has been weakened! He can now be\ndamaged by any weapon!");
				}else if(idB==18){
					menuTalking.SendMessage("Set","The Destroyer's shields are back up! Shoot it again\nwith the MEGA WEAPON.");
				}else if(idB==19){
					menuTalking.SendMessage("Set","Oh no!! The Destroyer is wreaking havoc on Mech City!\nShoot at its head with the MEGA WEAPON to weaken it!");
				}else if(idB==20){
					menuTalking.SendMessage("Set","The Destroyer... He killed Atlas...");
				}else if(idB==21){
					menuTalking.SendMessage("Set","Atlas defeated the Destroyer, but he died in the process...");
				}else if(idB==22){
					menuTalking.SendMessage("Set","THE DESTROYER IS INVINCIBLE! GET TO THE PORTALS!!!");
				}else if(idB==23){
					menuTalking.SendMessage("Set","RUN!!! THE SPACE PIRATES SET A TRAP!!!");
				}else if(idB==30){
					menuTalking.SendMessage("Set","Uh oh... Effie looks pretty mad!");
				}else if(idB==31){
					menuTalking.SendMessage("Set","Roland is coming after you! Watch out!!!");
				}else if(idB==32){
					menuTalking.SendMessage("Set","Both Roland AND Effie are attacking! Go get em, cadet!");
				}
			}else if(idC==1){
				curC++;
				if(idB==21){
					menuTalking.SendMessage("Set","I never got to tell him how I felt. I... I won't let YOU\nsabotage the Galactic Fleet, TRAITOR!");
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 100) {
			txtTalkingName[0].text = "The Creator";
			if (idC == 0) {
				curC++;
				menuTalking.SendMessage("Set","Faust was a false disciple. He's unworthy of ascension\nand so are you... Now I shall destroy this plane\nof existence forever!");
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 101) {
			txtTalkingName[0].text = "Faust's Final Form";
			if (idC == 0) {
				curC++;
				menuTalking.SendMessage("Set","BLAAAAAAAAAARGHGHHAAAGHAHGAAAAAAAAA!");
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 102) {
			txtTalkingName[0].text = "Zeig";
			if (idC == 0) {
				curC++;
				menuTalking.SendMessage("Set","Uh oh. Mech City deployed a defense Mech Dragon!\nIt already jammed our bomb!");
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 103) {
			txtTalkingName[0].text = "Zeig";
			if (idC == 0) {
				curC++;
				menuTalking.SendMessage("Set","Out of my way, traitor. You can't defeat me!");
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 0) {
			txtTalkingName[0].text = "HelpBot XVII";
			if (idC == 0) {
				menuTalking.SendMessage("Set","GOOD EVENING, MASTER. HELPBOT IS HERE TO HELP.");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","YOU CAN OPEN YOUR INVENTORY WITH THE (TAB) KEY. TO\nACCESS THE MENU AND VIEW OTHER CONTROLS, JUST HIT\nTHE (ESC) KEY.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","PLZ DON'T DIE LIKE THE OTHERS, MASTER.");
				curC++;
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 1) {
			// Captain Atlas has a quest only for allegiance 0; every other allegiance gets the
			// three-line refusal further down. Within allegiance 0, idB is the quest stage.
			txtTalkingName[0].text = "Captain Atlas";
			if (Menuu.curAllegiance == 0) {
				// Stage 1 hands out the crystal task. Its last line sets allegianceQuest to 2, and
				// stage 2's single line only repeats the warning.
				if(idB==1){
					if(idC==0){
						menuTalking.SendMessage("Set","This damn Aether Reactor ain't workin' anymore. Looks\nlike I'll need a brand new Aethercrystal to get this\nup and running again.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Hey you're a strong and smart cadet. Why don't ya grab\nme one in the Desolate Canyon. I hear they drop off of\nthose big round Tyrannog monsters.");
						curC++;
						// LevelUpAllegiance is called right next to every change of
						// allegianceQuest, here and in each other quest branch, so the two always
						// change together.
						allegianceQuest=2;
						LevelUpAllegiance();
					}else if(idC==2){
						menuTalking.SendMessage("Set","Just uhh don't get bit.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==2){
					if(idC==0){
						menuTalking.SendMessage("Set","Just uhh don't get bit.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==3){
					if(idC==0){
						menuTalking.SendMessage("Set","Good job getting the Aethercrystal, cadet!\n");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","With our reactor back online we'll be able to see the\nDestroyer's whereabouts.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","Lucky for us, our scientists have begun research on a\nMEGA WEAPON that might be able to defeat the Destroyer.\nI'll get back to you when they've developed something.");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","In any case, it seems there's a pretty huge disturbance\ncoming from the Ancient Ruins system. Why don't you go\ncheck it out and report back to me.");
						curC++;
						allegianceQuest=4;
						LevelUpAllegiance();
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==4){
					if(idC==0){
						menuTalking.SendMessage("Set","Go check out the Ancient Ruins and report back to me.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==5){
					if(idC==0){
						menuTalking.SendMessage("Set","I can't believe you came face to face with the Destroyer\nand lived to tell the tale.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","The Destroyer is eating up planet cores at an astounding\nrate. We don't have much time to save what's left\nof this galaxy.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","I'll be sending out cadets and scientists to gather the\nrequired materials for our MEGA WEAPON, and you\nneed to be out there helping!");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","Reports say there's a wild Celestial Slug roaming the\nHollow Caverns. Go gather some resources off of it\nand bring em back here.");
						curC++;
						allegianceQuest=6;
						LevelUpAllegiance();
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==6){
					// The inventory is searched before idC is looked at, so whichever step of
					// stage 6 first finds item 45 takes it. The whole slot is replaced by
					// EmptyItem no matter how many units it holds, and the quest moves to 7.
					int slot=ItemExistsSlot(45);
					if(slot!=-1){
						inventory[slot]=EmptyItem();
						RefreshSlot(slot);
						allegianceQuest=7;
						LevelUpAllegiance();
						if(idC==0){
							menuTalking.SendMessage("Set","Thanks for the Magicite. This stuff seems pretty odd;\nit's not even from our galaxy.");
							// curC is not raised here. It is set to 0 and curB to the new
							// allegianceQuest (7), so the stored state points at the first line of
							// stage 7 rather than at step 1 of stage 6.
							curC=0;
							curB=allegianceQuest;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Bring me some resources from the Celestial Slug in the\nHollow Caverns!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==7){
					// Each lookup returns -1 when the item is missing. All three items must be
					// present and meet their amounts before anything is taken, so an incomplete
					// set leaves the inventory unchanged.
					int planetStoneSlot=ItemExistsSlot(1);
					int orichalcumSlot=ItemExistsSlot(2);
					int flamethystSlot=ItemExistsSlot(5);
					// The -1 checks come first in the && chain, so inventory is never indexed with
					// -1.
					if(planetStoneSlot!=-1 && orichalcumSlot!=-1 && flamethystSlot!=-1 && inventory[planetStoneSlot].q>=100 && inventory[orichalcumSlot].q>=50 && inventory[flamethystSlot].q>=20){
						// Only the required amounts are taken. With 130, 50 and 25 units, for
						// example, the three slots end at 30, 0 and 5.
						inventory[planetStoneSlot].q-=100;
						RefreshSlot(planetStoneSlot);
						inventory[orichalcumSlot].q-=50;
						RefreshSlot(orichalcumSlot);
						inventory[flamethystSlot].q-=20;
						RefreshSlot(flamethystSlot);
						allegianceQuest=8;
						LevelUpAllegiance();
						// This is the same jump as in stage 6: curC goes to 0 and curB to 8, so
						// the stored state points at the first line of stage 8.
						if(idC==0){
							menuTalking.SendMessage("Set","Fantastic! We've got all the required materials in\norder for the MEGA WEAPON to function properly\nthanks to you.");
							curC=0;
							curB=allegianceQuest;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","The last bit of materials needed are 100 Planet Stones,\n50 Oricalcum, and 20 Flamethysts.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Hurry back with these materials so we can launch a full\nscale assault on the Destroyer!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==8){
					// Stage 8 has two lines. The step after them starts ExitTalking and calls
					// MenuStory in the same call.
					if(idC==0){
						menuTalking.SendMessage("Set","This weapon... We could defeat the Destroyer and then\nrule the galaxy...");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","NO ONE CAN STAND IN OUR WAY. ");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
						// MenuStory runs after the coroutine is started. StartCoroutine runs
						// ExitTalking up to its first yield before returning, so that part of the
						// exit happens first.
						MenuStory();
					}
				}else if(idB==9){
					// Stages 9 and 10 depend on the choice field rather than on items; choices 1,
					// 2 and 3 each have their own lines. Any other value sends nothing, leaves
					// curC where it was and starts no exit.
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","You better hurry up. The Destroyer is about to swallow\nMech City's planet core.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Good luck, cadet. I believe in you.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","You fool! I'll go to Mech City myself and rid the\ngalaxy of the Destroyer myself!");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","So much power... No one will ever stand in my way!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						if(idC==0){
							menuTalking.SendMessage("Set","WHAT!? How could you...");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","You were my favorite cadet. You had such potential...");
							curC++;
						}else if(idC==2){
							menuTalking.SendMessage("Set","Guess I'll have to kill the Destroyer myself. Out\nof my way, traitor!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						
					}
				}else if(idB==10){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","The galaxy is saved because of you, cadet.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Not only is the galaxy free of the Destroyer, but the\nGalactic Fleet now has the strongest weapon of all.\nWe'll be putting it to good use.");
							curC++;
						}else{
							//unlock arena
							if(arenaUnlocked[0]==0){
								Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
								PreviewLabs.PlayerPrefs.SetInt("arena0",1);
								arenaUnlocked[0]=1;
								// soundLevel is divided by 10 to scale it into the volume range.
								GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
							}

							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","You fool! I'll go to Mech City myself and rid the\ngalaxy of the Destroyer myself!");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","So much power... No one will ever stand in my way!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						if(idC==0){
							menuTalking.SendMessage("Set","WHAT!? How could you...");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","You were my favorite cadet. You had such potential...");
							curC++;
						}else if(idC==2){
							menuTalking.SendMessage("Set","Guess I'll have to kill the Destroyer myself. Out\nof my way, traitor!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						
					}
				}else{
					StartCoroutine(ExitTalking ());
				}
			} else {
				if(idC==0){
					menuTalking.SendMessage("Set","HEY! Who allowed you to enter my headquarters?");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","I only speak to cadets of the Galactic Fleet.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","So... Get up on outta here. NOW!");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 2) {
			// WorkBot uses the same three-line pattern, with tips about the crafting menu.
			txtTalkingName[0].text = "WorkBot MMXII";
			if(idC==0){
				menuTalking.SendMessage("Set","HELLO, MASTER. WORKBOT IS HERE TO WORK.");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","TIP: YOU CAN VIEW YOUR UNLOCKED RECIPES BY CLICKING\nON THE BUTTON IN THE TOP RIGHT CORNER OF THE CRAFTING\nMENU.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","ALSO, YOU CAN QUICK CRAFT ITEMS AND GEAR THAT YOU'VE\nALREADY UNLOCKED BY CLICKING ON THEIR RECIPES.");
				curC++;
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 3) {
			// Gafgard's three lines teach the movement and combat keys and then exit.
			txtTalkingName[0].text = "Gafgard";
			if(idC==0){
				menuTalking.SendMessage("Set","So you wanna be a Galactic Cadet, huh?");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","Here's a tip for ya, newbie. Jump with SPACE and\ndash with E or Q. Jump Dashing is a lot faster than \nwalkin' around everywhere.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","And don't forget to enter combat mode. Right click\nto pull out your weapon, and hit the 1-6 keys to use your\nCombat Chips.");
				curC++;
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 4) {
			txtTalkingName[0].text = "Flora";
			// Flora's last two steps depend on questline[1]. While it is 0 she promises a gift on
			// step 2 and hands it over on step 3. Once it is nonzero, step 2 closes the dialogue.
			if(idC==0){
				menuTalking.SendMessage("Set","Being a Cadet is tough work, are you sure this is\nthe life for you?");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","Just be sure to put your items in the Storage Chest.\nEven if you get killed out there, other cadets will\nbe able to access anything you've stored.");
				curC++;
			}else if(idC==2){
				if(questline[1]==0){
					menuTalking.SendMessage("Set","Here, have some Health Packs. Maybe they will save you\none day.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else if(idC==3){
				if(questline[1]==0){
					// The flag is set in memory and saved as "quest1" before the item is spawned,
					// so the gift check above fails on any later talk.
					questline[1]=1;
					PreviewLabs.PlayerPrefs.SetInt("quest1",1);
					// The eleven ints follow the layout built from Item's fields further down: id,
					// quantity, exp, tier, corrupted, three aspects and three aspect levels. Here
					// that is item 60, quantity 5, everything else 0.
					int[] itemInit = new int[11]{60,5, 0,0,0,0,0,0,0,0,0};
					// The gift is a local "i3" object placed at this component's x and y with z
					// forced to 0. InitL receives the array to set it up, and the dialogue exits
					// in the same call.
					GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
					droppedItem.SendMessage ("InitL", itemInit);
					StartCoroutine(ExitTalking ());
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else{
				
			}
		} else if (idA == 5) {
			// Minister Odin's quest lines are for allegiance 2, with idB as the stage. Stage 0
			// only prints to the console; it sends no line, leaves curC as it is and starts no
			// exit.
			txtTalkingName[0].text = "Minister Odin";
			if(Menuu.curAllegiance==2){
				if(idB==0){
					print ("asdfasdf");//stare blankly
				}else if(idB==1){
					if(idC==0){
						menuTalking.SendMessage("Set","Greetings, true believer.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","The Divine prophet himself seeks your audience.\nSearch for him in the Hollow Caverns system.");
						curC++;
						// Quest 2 sends the player to Faust, whose stage 2 picks the quest up and
						// raises it to 3.
						allegianceQuest=2;
						LevelUpAllegiance();
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==2){
					if(idC==0){
						menuTalking.SendMessage("Set","The Divine prophet himself seeks your audience.\nSearch for him in the Hollow Caverns system.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==3){
					if(idC==0){
						menuTalking.SendMessage("Set","Trust in Faust. He's seen them.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==4){
					if(idC==0){
						menuTalking.SendMessage("Set","This is good news. I've had faith in Faust since\nthe beginning.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","He has helped so many. Beings of all types may go\nvisit him in his Cathedral, to ascend and become one with the Creator.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","I've sent hundreds of people to his cathedral, all\nof whom will be enlightened about our galaxy and place in the universe.");
						curC++;
					}else if(idC==3){
						// Here the quest is raised before the line is sent. Both happen in the
						// same call, so the text is the same either way.
						allegianceQuest=5;
						LevelUpAllegiance();
						menuTalking.SendMessage("Set","Now you must do your part in the Grand Ascension.\nGo spread the word of Faust to the Dredger within the\nAncient Ruins.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==5){
					if(idC==0){
						menuTalking.SendMessage("Set","Now you must do your part in the Grand Ascension.\nGo spread the word of Faust to the Dredger within the\nAncient Ruins.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==10){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","No... That couldn't have been the Creator. You cannot\nkill a god!");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","There are more... There must be more... I cannot\ngo on without his comforting gaze upon our galaxy...");
							curC++;
							//unlock arena
							if(arenaUnlocked[2]==0){
								Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
								PreviewLabs.PlayerPrefs.SetInt("arena2",1);
								arenaUnlocked[2]=1;
								GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
							}
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","It is a shame that you decided to leave our\nchurch. I have taken your place as Faust's true disciple\nand will be ascending soon...");
							curC++;
							//unlock arena
							if(arenaUnlocked[2]==0){
								Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
								PreviewLabs.PlayerPrefs.SetInt("arena2",1);
								arenaUnlocked[2]=1;
								GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
							}
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Where is Faust? Why don't I feel his presence anymore?");
						curC++;
						//unlock arena
						if(arenaUnlocked[2]==0){
							Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
							PreviewLabs.PlayerPrefs.SetInt("arena2",1);
							arenaUnlocked[2]=1;
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
						}
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else{
					// Stages with no entry of their own, such as 6 to 9, get a single praise line.
					if(idC==0){
						menuTalking.SendMessage("Set","Praise be to Faust, our true prophet and messenger\nof the great Creator.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}
			}else{
				// Speakers of any other allegiance get two lines and then the exit.
				if(idC==0){
					menuTalking.SendMessage("Set","Oh you poor soul. You do not seem to be a follower of\nFaust.");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","He has seen them. We are closer now more than ever to\nthe Grand Ascension.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 6) {
			// Kylocke speaks three lines in the same pattern as the other simple NPCs.
			txtTalkingName[0].text = "Kylocke";
			if(idC==0){
				menuTalking.SendMessage("Set","HOWDY HO, FELLOW TRAVELER. YOU SURE LOOK TASTY\nTODAY.");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","COME TRY YOUR LUCK AT SOME MYSTERY GIFTS AND OOH\nWOW I'D SURE LOVE TO EAT YOU UP.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","THERE'S A 1/100 CHANCE YOU'LL GET THE RAREST\nARMOR IN ALL OF THE GALAXY. THE FABLED 4TH AGE ARMOR!");
				curC++;
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 7) {
			// Card Collector Zax also uses the three-line pattern.
			txtTalkingName[0].text = "Card Collector Zax";
			if(idC==0){
				menuTalking.SendMessage("Set","Hello Cadet. Have you heard about those Collector Cards\npeople are collecting?");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","All Monsters have a 1/75 chance at dropping their\nunique Collector Card, which you can place in your ship\nfor decoration and prestige.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","MY collection's almost complete.");
				curC++;
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 8) {
			txtTalkingName[0].text = "Lenny";
			// Lenny's ending lines need all three conditions: allegiance 0, allegianceQuest at 10
			// or more, and choice 2. In every other case he gives his three-line introduction.
			if(Menuu.curAllegiance==0 && allegianceQuest>=10 && choice==2){
				if(idC==0){
					menuTalking.SendMessage("Set","I'm gonna miss him a lot...");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","But I must say that was a great call. He ran in there\nlike an IDIOT and got himself killed!");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","Now the entire fleet belongs to us. AND we kept his\nmega weapon.");
					curC++;
				}else if(idC==3){
					menuTalking.SendMessage("Set","Together... You and I... We will rule this galaxy!");
					curC++;
				}else{
					//unlock arena
					if(arenaUnlocked[0]==0){
						Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
						PreviewLabs.PlayerPrefs.SetInt("arena0",1);
						arenaUnlocked[0]=1;
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					}
					StartCoroutine(ExitTalking ());
				}
			}else{
				if(idC==0){
					menuTalking.SendMessage("Set","HELLO good friend!!!");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","My name is LENNY and I'll be your personal navigator\nduring missions.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","Together we will conquer the galaxy and... UHH I mean\ndefeat the monstrous Destroyer.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 9) {
			// Shroomknight Wallace gives a one-off gift. Its progress is kept in
			// SpawnerScript.wallace rather than in a saved value.
			txtTalkingName[0].text = "Shroomknight Wallace";
			if(idC==0){
				menuTalking.SendMessage("Set","Hello traveler!");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","I'm afraid I've forgotten the whereabouts of Shroom\nCastle.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","Lady Portobella will surely have my head for this!");
				curC++;
			}else if(idC==3 && SpawnerScript.wallace<2){
				SpawnerScript.wallace=2;
				menuTalking.SendMessage("Set","Well... I should lessen my burden of treasures if I\nhope to continue my journey.");
				curC++;
			}else{
				// At 2 the final step sets the counter to 3 and drops the item. At 3 it only
				// exits, so the gift comes at most once while the counter keeps its value.
				if(SpawnerScript.wallace==2){
					SpawnerScript.wallace=3;
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					int[] itemInit;
					// Random.Range with ints leaves out its upper bound, so the roll is 0 to 29.
					// Values 0 to 28 (29 in 30) give one unit of an item from 213 to 218. A 29 (1
					// in 30) gives item 397 with a random tier.
					if(Random.Range(0,30)<29){
						itemInit = new int[11]{Random.Range(213,219),1, 0,0,0,0,0,0,0,0,0};
					}else{
						itemInit = new int[11]{397,1, 0,GetRandomTier(),0,0,0,0,0,0,0};
					}
					// Like Flora's gift, this is a local "i3" object at this component's position,
					// set up through InitL.
					GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
					droppedItem.SendMessage ("InitL", itemInit);
				}
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 10) {	//gromwell
			// Gromwell's gift follows Wallace's pattern, tracked in SpawnerScript.gromwell.
			txtTalkingName[0].text = "Gromwell";
			if(idC==0){
				menuTalking.SendMessage("Set","Shh! You can hear her through the vines.");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","I, the great Gromwell, BOUNTY HUNTER OF THE JUNGLE, will\nslay the beastly Hivemind.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","She stands no match against my GALACTIC FLAMEBLASTER.");
				curC++;
			}else if(idC==3 && SpawnerScript.gromwell<2){
				SpawnerScript.gromwell=2;
				menuTalking.SendMessage("Set","In case you run into her before I do, why don't you take\nthis!");
				curC++;
			}else{
				if(SpawnerScript.gromwell==2){
					SpawnerScript.gromwell=3;
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					int[] itemInit;
					// The common result is item 65 in a quantity of 1 to 5, since
					// Random.Range(1,6) stops at 5. The 1-in-30 result is item 497 with a random
					// tier.
					if(Random.Range(0,30)<29){
						itemInit = new int[11]{65,Random.Range(1,6), 0,0,0,0,0,0,0,0,0};
					}else{
						itemInit = new int[11]{497,1, 0,GetRandomTier(),0,0,0,0,0,0,0};
					}
					GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
					droppedItem.SendMessage ("InitL", itemInit);
				}
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 11) {	//perceval
			// Perceval's gift follows the same pattern, tracked in SpawnerScript.perceval.
			txtTalkingName[0].text = "Cobalt Mage Perceval";
			if(idC==0){
				menuTalking.SendMessage("Set","Meow.");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","I'm on a pilgrimage to the Cobalt Citadel.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","I don't have time to hobnob with adventurers like\nyou.");
				curC++;
			}else if(idC==3 && SpawnerScript.perceval<2){
				SpawnerScript.perceval=2;
				menuTalking.SendMessage("Set","But alas, I admire your cause. Here's something I found\non the ground a second ago.");
				curC++;
			}else{
				if(SpawnerScript.perceval==2){
					SpawnerScript.perceval=3;
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					// 29 times in 30 the gift is one unit of an item from 50 to 55. Otherwise it
					// is item 597 with a random tier.
					if(Random.Range(0,30)<29){
						int[] itemInit = new int[11]{Random.Range(50,56),1, 0,0,0,0,0,0,0,0,0};
						GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
						droppedItem.SendMessage ("InitL", itemInit);
					}else{
						int[] itemInit = new int[11]{597,1, 0,GetRandomTier(),0,0,0,0,0,0,0};
						GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
						droppedItem.SendMessage ("InitL", itemInit);
					}
				}
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 12) {	//ringabolt
			txtTalkingName[0].text = "Dragonslayer Ringabolt";
			// && binds tighter than ||, so the test reads: allegiance 3, and either quest 6 at any
			// step or quest 7 at step 2. Step 1 raises the quest to 7. The extra clause keeps step
			// 2 in this branch, so it exits instead of falling into Ringabolt's normal talk.
			if(Menuu.curAllegiance==3 && (allegianceQuest==6 || allegianceQuest==7 && idC==2)){
				if(idC==0){
					menuTalking.SendMessage("Set","No... Please don't!");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","I only... Wanted to help...");
					curC++;
					// The assassination happens on the second line. ringaboltObj receives
					// "Assassinate", the "Au/ringdead" clip plays and the quest becomes 7, all in
					// this one call.
					ringaboltObj.SendMessage("Assassinate");
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/ringdead")as AudioClip, Menuu.soundLevel/10);
					allegianceQuest=7;
					LevelUpAllegiance();
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else{
				// Outside that assassination window Ringabolt gives his normal lines and a one-off
				// gift, tracked in SpawnerScript.ringabolt.
				if(idC==0){
					menuTalking.SendMessage("Set","Greetings.");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","My Combat Squad was ordered to hunt down the fabled\nLava Dragon.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","But it seems as though I've beamed to the wrong planet...");
					curC++;
				}else if(idC==3 && SpawnerScript.ringabolt<2){
					SpawnerScript.ringabolt=2;
					menuTalking.SendMessage("Set","In any case, I'd like to grant you this gift, fellow\ntraveler! Send my regards to that big oaf Wallace.");
					curC++;
				}else{
					if(SpawnerScript.ringabolt==2){
						SpawnerScript.ringabolt=3;
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
						// roll runs from 0 to 29. Item 60 is 15 chances in 30, item 65 is 7, item 70
						// is 7, and item 346 is 1.
						int roll = Random.Range(0,30);
						int itemId;
						if(roll<15){
							itemId=60;
						}else if(roll<22){
							itemId=65;
						}else if(roll<29){
							itemId=70;
						}else{
							itemId=346;
						}
						// Results come three at a time, except ids above 300 (only 346 here),
						// which come as one unit. A roll of 20, for example, is not below 15 but
						// is below 22, so it gives item 65 with quantity 3.
						int q = 3;
						if(itemId>300){
							q=1;
						}
						// A tier is rolled for every result, not only the rare one.
						int[] itemInit = new int[11]{itemId,q, 0,GetRandomTier(),0,0,0,0,0,0,0};
						GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
						droppedItem.SendMessage ("InitL", itemInit);
					}
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 13) {	//winston
			txtTalkingName[0].text = "Dune Dredger Winston";
			// Winston's special lines need allegiance 2 and allegianceQuest exactly 5. Once step 4
			// raises it to 6, he returns to his normal talk.
			if(Menuu.curAllegiance==2 && allegianceQuest==5){
				if(idC==0){
					menuTalking.SendMessage("Set","What a pleasure it is to meet a follower of Faust!");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","He's wrong.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","Don't trust this fool. I've dug up all the information\nabout his experiments. He TRICKS people into thinking\nthey will achieve some divine reward...");
					curC++;
				}else if(idC==3){
					menuTalking.SendMessage("Set","Only to be injected with lethal Aethercite into their\nbloodstreams. He has created MONSTERS.");
					curC++;
				}else if(idC==4){
					allegianceQuest=6;
					LevelUpAllegiance();
					// Five uses are added to portalUses[13] and the new total is saved as
					// "portalUses13". The count grows from its current value, so 2 becomes 7.
					portalUses[13]+=5;
					PreviewLabs.PlayerPrefs.SetInt("portalUses13",portalUses[13]);
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					menuTalking.SendMessage("Set"," I've updated your portal uses, please go to his Cathedral\nand see for yourself! We must put an end to Faust's madness.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else{
				// The normal talk ends in a one-off gift, tracked in SpawnerScript.winston like
				// Wallace's.
				if(idC==0){
					menuTalking.SendMessage("Set","Oh, you startled me!");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","I long to travel to other\nplaces like you, but this desert is my prison.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","Maybe one day I could follow you into that portal...");
					curC++;
				}else if(idC==3 && SpawnerScript.winston<2){
					SpawnerScript.winston=2;
					menuTalking.SendMessage("Set","Oh what's this hidden in the sand!?");
					curC++;
				}else{
					if(SpawnerScript.winston==2){
						SpawnerScript.winston=3;
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
						int roll = Random.Range(0,30);
						int itemId;
						// The roll has two stages. 29 times in 30 it gives item 57 with 500 units.
						// The last 1 in 30 rolls again: item 832 nine times in ten, otherwise item
						// 732. Overall that is 9 in 300 for item 832 and 1 in 300 for item 732,
						// each one unit.
						if(roll<29){
							itemId=57;
						}else if(Random.Range(0,10)<9){
							itemId=832;
						}else{
							itemId=732;
						}
						int q = 500;
						if(itemId>300){
							q=1;
						}
						int[] itemInit = new int[11]{itemId,q, 0,GetRandomTier(),0,0,0,0,0,0,0};
						GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
						droppedItem.SendMessage ("InitL", itemInit);
					}
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 14) {	//seizer
			txtTalkingName[0].text = "Broccolius Seizer";
			// Seizer's special lines need allegiance 1 and allegianceQuest exactly 6. Step 3
			// raises it to 7, which opens the hand-in at Ringabolt's corpse.
			if(Menuu.curAllegiance==1 && allegianceQuest==6){
				if(idC==0){
					menuTalking.SendMessage("Set","In my many adventures I've never seen a planet in\nsuch peril.");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","Starlight is a planet of peace. It was one of the\nfirst planets to establish itself as a world completely\nunited, and was very capable of governing itself.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","Roland knows that Starlight's power is slipping away\nwhile it remains in the Galactic Federation.");
					curC++;
				}else if(idC==3){
					allegianceQuest=7;
					LevelUpAllegiance();
					menuTalking.SendMessage("Set","Go speak to Ringabolt in the Desolate Canyon. He's\ngot a top secret document that will shed light on the\ncorruption going on within the Galactic Federation.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else{
				if(idC==0){
					menuTalking.SendMessage("Set","Hmmmmmmm?");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","I know, this is a rather cold planet for a Veggyknight.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","What? You've seen Dragonslayer Ringabolt!? That\nhammer-headed buffoon owes me a rematch.");
					curC++;
				}else if(idC==3 && SpawnerScript.seizer<2){
					SpawnerScript.seizer=2;
					menuTalking.SendMessage("Set","I've managed to salvage this from the junk I bought\nin Mech City. Take it!");
					curC++;
				}else{
					if(SpawnerScript.seizer==2){
						SpawnerScript.seizer=3;
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
						// This is the same two-stage roll as Winston's: item 50 with 5 units 29
						// times in 30, item 831 in 9 of 300 and item 731 in 1 of 300.
						int roll = Random.Range(0,30);
						int itemId;
						if(roll<29){
							itemId=50;
						}else if(Random.Range(0,10)<9){
							itemId=831;
						}else{
							itemId=731;
						}
						int q = 5;
						if(itemId>300){
							q=1;
						}
						int[] itemInit = new int[11]{itemId,q, 0,GetRandomTier(),0,0,0,0,0,0,0};
						GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
						droppedItem.SendMessage ("InitL", itemInit);
					}
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 15) {	//bolgon
			// Bolgon gives three lines and a one-off gift, tracked in SpawnerScript.bolgon.
			txtTalkingName[0].text = "Djinnsmith Bolgon";
			if(idC==0){
				menuTalking.SendMessage("Set","BLUH BLUH.");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","Bolgon craft BIG WEAPON. Just need BIG MATERIAL to make.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","Find me material. I make weapon for you.");
				curC++;
			}else if(idC==3 && SpawnerScript.bolgon<2){
				SpawnerScript.bolgon=2;
				menuTalking.SendMessage("Set","you Bolgon's friend.");
				curC++;
			}else{
				if(SpawnerScript.bolgon==2){
					SpawnerScript.bolgon=3;
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					// Item 52 with 1000 units 29 times in 30, item 830 in 9 of 300 and item 730 in
					// 1 of 300. The ids above 300 come as one unit.
					int roll = Random.Range(0,30);
					int itemId;
					if(roll<29){
						itemId=52;
					}else if(Random.Range(0,10)<9){
						itemId=830;
					}else{
						itemId=730;
					}
					int q = 1000;
					if(itemId>300){
						q=1;
					}
					int[] itemInit = new int[11]{itemId,q, 0,GetRandomTier(),0,0,0,0,0,0,0};
					GameObject droppedItem = (GameObject) Instantiate(Resources.Load("i3"), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
					droppedItem.SendMessage ("InitL", itemInit);
				}
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 16) {	//merchant
			// Id 16 is shown under Lenny's name, matching the Lenny portrait chosen at the top.
			txtTalkingName[0].text = "Lenny";
			if(idC==0){
				menuTalking.SendMessage("Set","I wouldnt talk to him if I were you...");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","We're not really sure where he came from. He doesn't\nseem to speak very much.");
				curC++;
			}else if(idC==2){
				menuTalking.SendMessage("Set","And what the heck kind of tool is that in his hands?\nSeems primitive.");
				curC++;
			}else if(idC==3){
				menuTalking.SendMessage("Set","Hmm... He's selling some sort of ticket. But who in their\nright mind would pay so many credits!? What a scam.");
				curC++;
			}else{
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 17) {	//Atlas killed
			// The body gives two descriptive lines. From step 2 on, each step drops an item and
			// exits.
			txtTalkingName[0].text = "Atlas";
			if(idC==0){
				menuTalking.SendMessage("Set","(Atlas' cold body is nearly torn apart.)");
				curC++;
			}else if(idC==1){
				menuTalking.SendMessage("Set","(You find something next to him...)");
				curC++;
			}else{
				GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
				// The Item is built only to be flattened into the eleven-int layout: id 496,
				// quantity 1, exp 99999999, tier 3, corrupted 0 and zeroed aspects.
				Item newItem = new Item (496,1,99999999, 3, 0, new int[3], new int[3]);
				int[] itemStats = new int[11]{newItem.id,newItem.q,newItem.exp,newItem.tier,newItem.corrupted,
					newItem.aspect[0],newItem.aspect[1],newItem.aspect[2],newItem.aspectLvl[0],newItem.aspectLvl[1],newItem.aspectLvl[2]};
				// Unlike the NPC gifts, this drop uses Unity's legacy networking at the player's
				// position. The server spawns "i" with Network.Instantiate and sends "Init" with
				// AllBuffered, so clients that connect later also receive it. A client sends the
				// "SpawnItem" RPC to the server instead.
				if(Network.isServer){
					GameObject droppedItem = (GameObject) Network.Instantiate (Resources.Load ("i"),
					                                                           MenuScript.player.transform.position,
					                                                           Quaternion.identity, 0);
					droppedItem.GetComponent<NetworkView>().RPC("Init",RPCMode.AllBuffered, itemStats);
				}else{
					GetComponent<NetworkView>().RPC("SpawnItem", RPCMode.Server, itemStats, MenuScript.player.transform.position);
				}
				StartCoroutine(ExitTalking ());
			}
		} else if (idA == 18) {	//Roland
			txtTalkingName[0].text = "Rebel Roland";
			// Roland's quest lines are for allegiance 1 and take turns with Effie's: Roland raises
			// the quest to 2, 3, 6 and 8, and Effie raises it to 4 and 5. Stages with no branch
			// here, such as 0, send nothing and start no exit.
			if(Menuu.curAllegiance==1){
				if(idB==1){
					if(idC==0){
						menuTalking.SendMessage("Set","Don't listen to her. Starlight MUST leave the Galactic\nFederation!");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","We've fought for our independence from tyrannical\ngovernments before. This is no different.");
						curC++;
					}else if(idC==2){
						allegianceQuest=2;
						LevelUpAllegiance();
						menuTalking.SendMessage("Set","Please, bring back 10 Orichalcum and give them to me.\nDon't fall for her lies!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==2){
					// Ten units of item 2 are taken only on step 0; a slot of 14, for example,
					// keeps 4. With fewer than 10, step 0 repeats the request and step 1 exits.
					int slot=ItemExistsSlot(2);
					if(idC==0 && slot!=-1 && inventory[slot].q>=10){
						inventory[slot].q-=10;
						RefreshSlot(slot);
						allegianceQuest=3;
						LevelUpAllegiance();
						if(idC==0){
							menuTalking.SendMessage("Set","Thanks a ton! With this Orichalcum we can construct\nsome weapons in case the Galactic Federation decides to\ncome for us.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Please, bring back 10 Orichalcum and give them to me.\nDon't fall for her lies!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==3){
					if(idC==0){
						menuTalking.SendMessage("Set","This rebellion is the single greatest event of our history.\nLeaving the corrupt Galactic Federation will allow us to\nsoar to new heights as a free planet!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==4){
					if(idC==0){
						menuTalking.SendMessage("Set","Effie is just a pawn of the Federation scum! I've dedicated\nthe rest of my life to bringing Starlight out of the\ndarkness and into true sovereignty.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==5){
					if(idC==0){
						menuTalking.SendMessage("Set","I don't know anything about these Space Pirates. This was\njust a publicity ruse that Effie planned!");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","How convenient is it that the evil ROLAND would illegaly hire\nSpace Pirates to steal Starlight's Treaty.");
						curC++;
					}else if(idC==2){
						allegianceQuest=6;
						LevelUpAllegiance();
						menuTalking.SendMessage("Set","Don't believe her for one second. Please, speak to\nBroccolius Seizer in the Byfrost. He'll convince you that\nI'm right about Starlight.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==6){
					if(idC==0){
						menuTalking.SendMessage("Set","Don't believe her for one second. Please, speak to\nBroccolius Seizer in the Byfrost. He'll convince you that\nI'm right about Starlight.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==7){
					// Item 42 is the one Ringabolt's corpse drops for allegiance 1 at quest 7. One
					// unit is taken here on step 0, and the quest moves to 8.
					int slot=ItemExistsSlot(42);
					if(idC==0 && slot!=-1 && inventory[slot].q>=1){
						inventory[slot].q--;
						RefreshSlot(slot);
						allegianceQuest=8;
						LevelUpAllegiance();
						if(idC==0){
							menuTalking.SendMessage("Set","Ringabolt... He was MURDERED! He had what our\nRebellion needed to thwart the evil Galactic Federation.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Effie has deeply rooted ties within the Galactic Federation.\nShe is CORRUPT!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==8){
					if(idC==0){
						menuTalking.SendMessage("Set","It's all over now... I suppose Starlight will be\nstaying in the Galactic Federation and we'll lose all\npower and sovereignty.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==9){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","I knew you would make the right choice.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Come join me brother, and we'll fight for Starlight's\nfreedom!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","What!?! You TOO!? How could you be a such blind\npawn in Effie's plans!?!?");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","You're on the wrong side. Freedom will be victorious\nin the battle in Mech City.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						if(idC==0){
							menuTalking.SendMessage("Set","If you won't help me, then you're my enemy!");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","If I see you on the battlefield, I'll kill you myself.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						
					}
				}else if(idB==10){
					// Arena 1 is also unlocked by Effie's stage 10, so the "arena1" save and the
					// effects come from whichever side's final talk runs first. Here the unlock
					// comes with the first line rather than at the exit.
					if(idC==0){
						if(arenaUnlocked[1]==0){
							Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
							PreviewLabs.PlayerPrefs.SetInt("arena1",1);
							arenaUnlocked[1]=1;
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
						}
						menuTalking.SendMessage("Set","We did it. Effie and the Galactic Federation will\nbother Starlight no more!");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","A victory well earned, my friend. Starlight's bright\nfuture is all thanks to you.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}
			}else{
				// Any other allegiance gets two lines and the exit.
				if(idC==0){
					menuTalking.SendMessage("Set","You don't look like you're part of the Rebellion.");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","Get lost, buddy. Something real bad is about to happen\nto my home planet!");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 19) {	//Effie
			txtTalkingName[0].text = "Starlight Effie";
			// Effie's stages mirror Roland's under allegiance 1. Stages 1 and 2 use the same three
			// lines, and stage 3 raises the quest to 4.
			if(Menuu.curAllegiance==1){
				if(idB==1){
					if(idC==0){
						menuTalking.SendMessage("Set","Roland is full of nonsense. Starlight won't last a year\nwithout being governed by the Galactic Federation.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Economic instability, chaos, and an uncertain future lies\nwith us if we decide to leave.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","Don't listen to Roland!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==2){
					if(idC==0){
						menuTalking.SendMessage("Set","Roland is full of nonsense. Starlight won't last a year\nwithout being governed by the Galactic Federation.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Economic instability, chaos, and an uncertain future lies\nwith us if we decide to leave.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","Don't listen to Roland!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==3){
					if(idC==0){
						menuTalking.SendMessage("Set","Starlight is a planet that flourishes because it is a member\nof the Galactic Federation.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","This talk of corruption and 'freedom' is just propoganda to\nconvince people to help further his twisted agenda.");
						curC++;
					}else if(idC==2){
						allegianceQuest=4;
						LevelUpAllegiance();
						menuTalking.SendMessage("Set","Please go to the Deep Jungle for me and find the\nStarlight Treaty that was conveniently stolen from us. I\nwon't let Roland plunge Starlight into an age of chaos!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==4){
					// Item 43 is checked on every step, but it is removed, and the quest raised to
					// 5, only on step 2. If it is gone by step 2, that step exits without taking
					// it.
					int slot=ItemExistsSlot(43);
					if(slot!=-1 && inventory[slot].q>=1){
						if(idC==0){
							menuTalking.SendMessage("Set","This treaty... This will change everything! This\nis the last piece of the puzzle that will convince\nStarlight to stay within the Federation.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","What!? Someone hired SPACE PIRATES to steal and guard\nthis treaty!? ");
							curC++;
						}else if(idC==2){
							inventory[slot].q-=1;
							RefreshSlot(slot);
							allegianceQuest=5;
							LevelUpAllegiance();
							menuTalking.SendMessage("Set","I'm asking you, PLEASE don't trust Roland. His\nrebellion has only caused a divide within Starlight. His\nmotives may not be what you think they are!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Please go to the Deep Jungle for me and find the\nStarlight Treaty that was conveniently stolen from us. I\nwon't let Roland plunge Starlight into an age of chaos!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==5){
					if(idC==0){
						menuTalking.SendMessage("Set","I'm asking you, PLEASE don't trust Roland. His\nrebellion has only caused a divide within Starlight. His\nmotives may not be what you think they are!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==6){
					if(idC==0){
						menuTalking.SendMessage("Set","That Broccolius... He's nothing but a sneaky\nVegggie Knight that will do anyone's bidding for the right\nprice.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==7){
					if(idC==0){
						menuTalking.SendMessage("Set","Roland thinks he can rule Starlight all by himself\nwithout the aid of the federation. Nonsense!");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==8){
					if(idC==0){
						menuTalking.SendMessage("Set","Ringabolt's death was not my doing.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Roland has a murky history of weird events and odd\ndeaths littered throughout his campaign.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","This was probably his last effort to convince you\nand Starlight's people of how 'corrupt' the federation is.\nHe'll stop at nothing to further his agenda!");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","So what will it be, citizen of Starlight? Will you\nhelp me preserve our home planet's security? or join\nRoland and grant HIM ultimate power over Starlight?");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
						// As in Atlas' stage 8, the exit is started first and MenuStory is then
						// called in the same call.
						MenuStory();
					}
				}else if(idB==9){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","NO! You can't possibly be siding with him!");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","My army and I will decimate you and Roland. We will\ncontinue to keep Starlight a prosperous planet!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","I knew you would make the right choice.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Together we will defeat Roland and his twisted agenda\nonce and for all.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						if(idC==0){
							menuTalking.SendMessage("Set","Fine, I'll destroy you too.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Out of my way!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						
					}
				}else if(idB==10){
					// This unlock guards the same arenaUnlocked[1] flag as Roland's stage 10.
					if(idC==0){
						if(arenaUnlocked[1]==0){
							Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
							PreviewLabs.PlayerPrefs.SetInt("arena1",1);
							arenaUnlocked[1]=1;
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
						}
						menuTalking.SendMessage("Set","We did it. Roland's rebellion has been quelled and Starlight\nwill remain in the Galactic Federation.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Everything always falls into place...");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}
			}else{
				if(idC==0){
					menuTalking.SendMessage("Set","You don't look like you're a denizen of Starlight.");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","I don't have time to deal with outsiders like you!");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 20) {	//Ringabolt corpse
			txtTalkingName[0].text = "Ringabolt's Corpse";
			// The corpse yields item 42 only for allegiance 1 at quest 7. Any other case gets a
			// single line.
			if(Menuu.curAllegiance==1 && allegianceQuest==7){
				if(idC==0){
					menuTalking.SendMessage("Set","(Ringabolt's mutilated corpse is propped up, his\nown axe lodged into his armor.)");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","(Something falls onto the floor...)");
					curC++;
				}else{
					GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
					// The drop follows the same networked path as Atlas' body, but with a random
					// tier instead of tier 3.
					Item newItem = new Item (42,1,99999999, GetRandomTier(), 0, new int[3], new int[3]);
					int[] itemStats = new int[11]{newItem.id,newItem.q,newItem.exp,newItem.tier,newItem.corrupted,
						newItem.aspect[0],newItem.aspect[1],newItem.aspect[2],newItem.aspectLvl[0],newItem.aspectLvl[1],newItem.aspectLvl[2]};
					if(Network.isServer){
						GameObject droppedItem = (GameObject) Network.Instantiate (Resources.Load ("i"),
						                                                           MenuScript.player.transform.position,
						                                                           Quaternion.identity, 0);
						droppedItem.GetComponent<NetworkView>().RPC("Init",RPCMode.AllBuffered, itemStats);
					}else{
						GetComponent<NetworkView>().RPC("SpawnItem", RPCMode.Server, itemStats, MenuScript.player.transform.position);
					}
					StartCoroutine(ExitTalking ());
				}
			}else{
				if(idC==0){
					menuTalking.SendMessage("Set","(Poor Ringabolt... Who could have done this?)");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 21) {	//Faust
			txtTalkingName[0].text = "Faust";
			// Faust's quest lines are for allegiance 2, with idB as the stage. Stages 5 and 6 only
			// show a single humming line.
			if(Menuu.curAllegiance==2){
				if(idB==1){
					if(idC==0){
						menuTalking.SendMessage("Set","(He murmurs to himself, not even noticing your existence.)");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==2){
					if(idC==0){
						menuTalking.SendMessage("Set","I see you've met with Minister Odin.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","The beings in the sky... I've finally seen them.\nWhen one injects siphoned Aethercite into their\nbloodstream, their senses become heightened and unbound.");
						curC++;
					}else if(idC==2){
						allegianceQuest=3;
						LevelUpAllegiance();
						menuTalking.SendMessage("Set","But we need more. Bring me 100 Ashen Dust and I'll\nbe able to start the brewing process.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==3){
					// 100 units of item 53 are taken on step 0; 150, for example, leaves 50. With
					// fewer, step 0 repeats the request and step 1 exits.
					int slot=ItemExistsSlot(53);
					if(idC==0 && slot!=-1 && inventory[slot].q>=100){
						inventory[slot].q-=100;
						RefreshSlot(slot);
						allegianceQuest=4;
						LevelUpAllegiance();
						if(idC==0){
							menuTalking.SendMessage("Set","Yes... This is what we needed!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Bring me 100 Ashen Dust and I'll be able to start\nthe brewing process.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==4){
					if(idC==0){
						menuTalking.SendMessage("Set","The beings in the sky called out to me... They\nsaid the Creator is returning.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","We must forge him a gift. Go to Minister Odin\nand report my findings, so he may spread the word\nof Faust.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==5){
					if(idC==0){
						menuTalking.SendMessage("Set","(Faust's eyes are closed as he hums lightly.)");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==6){
					if(idC==0){
						menuTalking.SendMessage("Set","(Faust's eyes are closed as he hums lightly.)");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==7){
					if(idC==0){
						menuTalking.SendMessage("Set","I see you've made it to my cathedral. What do\nyou think? It's BEAUTIFUL, isn't it!?");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","More and more believers are coming to me. They\nare all ascending and becoming one with the Creator's\nvisions.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","But you are my most valuable follower. The\nstrongest, for sure. I've got something VERY special for\nyou...");
						// curC is raised and then overwritten. Setting it to 0 and curB to the new
						// quest value 8 makes the stored state point at the first line of stage 8.
						curC++;
						allegianceQuest=8;
						LevelUpAllegiance();
						curC=0;
						curB=allegianceQuest;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==8){
					if(idC==0){
						menuTalking.SendMessage("Set","I've concocted the strongest catalyst for my\nstrongest follower...");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","YOU WILL FINALLY BECOME ONE WITH THE CREATOR.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
						// Again the exit is started before MenuStory is called.
						MenuStory();
					}
				}else if(idB==9){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","Yes... Now you are ready for the true test.\nUse your new found power to defeat the CREATOR\nhimself.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","We shall rule the Galaxy and become gods\nwalking amongst mere mortals! Come with me, to Mech\nCity!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","You... You have forsaken me!?");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","I shall meet with the Creator MYSELF in Mech City.\nYou gave up immortality, you pathetic FOOL!");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						if(idC==0){
							menuTalking.SendMessage("Set","NO! I CANNOT HANDLE THIS AMOUNT OF AETHER...");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","I'VE BEEN BETRAYED...");
							curC++;
						}else if(idC==2){
							menuTalking.SendMessage("Set","MECH. CITY.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						
					}
				}else if(idB==10){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","Good job, my follower.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Together we will ascend time and space and\ncreate many things of our own. We are now The Creators.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","You've chosen machines over our Creator.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","But he has still chosen you.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","You must be so proud of killing me.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","What is that? You're confused?");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","You've forgotten that I am Faust, the\nCreator's true prophet.");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","In another dimension you've already helped me\nascend time and space. I am everywhere, I am everything.");
						curC++;
					}else if(idC==4){
						menuTalking.SendMessage("Set","Now excuse me while I alter reality to my liking.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}
			}else{
				// Anyone not of allegiance 2 gets two lines and the exit.
				if(idC==0){
					menuTalking.SendMessage("Set","Get away from me, you pathetic fool!");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","I've got no time for non-believers.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		} else if (idA == 22) {	//Zeig
			// Commander Zeig's quest lines are for allegiance 3, with idB as the stage.
			txtTalkingName[0].text = "Commander Zeig";
			if(Menuu.curAllegiance==3){
				if(idB==1){
					// Stages 1 and 3 depend on GetPlayerLevel(): at least 10 for the first task
					// and at least 25 for the Gruu task. Below that level Zeig gives two lines and
					// exits, and the quest stays where it is.
					if(GetPlayerLevel()>=10){
						if(idC==0){
							menuTalking.SendMessage("Set","It's good to see a strong operative join our ranks.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Now for your first real assignment, agent!");
							curC++;
						}else if(idC==2){
							menuTalking.SendMessage("Set","Gather up 50 Monster Claws for me. These planets need\nsome cleaning up with all of these monsters roaming\naround.");
							curC++;
							allegianceQuest=2;
							LevelUpAllegiance();
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						if(idC==0){
							// The current level is built into the text, for example "Really? A
							// puny combat level of 7?".
							menuTalking.SendMessage("Set","Really? A puny combat level of "+GetPlayerLevel()+"?");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Get out in the field. Come back when you're a little\nmore experienced.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}
				}else if(idB==2){
					int slot=ItemExistsSlot(22);
					if(slot!=-1 && inventory[slot].q>=50){
						// With 50 or more units of item 22, the whole slot is emptied, not just 50
						// units; 70 claws, for example, leave nothing. Only step 0 sends the line
						// and raises the quest to 3. A later step that finds the items empties the
						// slot and exits.
						inventory[slot]=EmptyItem();
						RefreshSlot(slot);
						if(idC==0){
							menuTalking.SendMessage("Set","Took you long enough.");
							curC++;
							allegianceQuest=3;
							LevelUpAllegiance();
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(idC==0){
						menuTalking.SendMessage("Set","Gather up 50 Monster Claws for me. These planets need\nsome cleaning up with all of these monsters roaming\naround.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==3){
					if(GetPlayerLevel()>=25){
						if(idC==0){
							menuTalking.SendMessage("Set","You're looking to be the top of the class, agent.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","It's a shame almost all new agents die during\nthis next mission...");
							curC++;
						}else if(idC==2){
							menuTalking.SendMessage("Set","Go to the Hollow Caverns and slay a Gruu. They\nare always interfering with our mining operations.");
							curC++;
							allegianceQuest=4;
							LevelUpAllegiance();
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						if(idC==0){
							menuTalking.SendMessage("Set","Hmm I'm afraid you're not quite ready for the\nnext task.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Come back when you're a higher combat level.\nThe next task will be quite... Tough.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}
				}else if(idB==4){
					if(idC==0){
						menuTalking.SendMessage("Set","Go to the Hollow Caverns and slay a Gruu. They\nare always interfering with our mining operations.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==5){
					if(idC==0){
						menuTalking.SendMessage("Set","Nice job with slaying a Gruu. Those ones are pretty tough.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","You've proven yourself to be quite the killing machine...");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","...So now you're going to assassinate someone for us.");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","I just got a tip from this Starlight chick. She wants one\nof our operatives to go to the Desolate Canyon and\nassassinate some Red-Armored guy.");
						curC++;
					}else if(idC==4){
						menuTalking.SendMessage("Set","I'll be sending YOU on this one. Prove your loyalty to the\nEnigma.");
						curC++;
						// Quest 6 is the value that opens Ringabolt's assassination branch for
						// allegiance 3.
						allegianceQuest=6;
						LevelUpAllegiance();
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==6){
					if(idC==0){
						menuTalking.SendMessage("Set","Head over to the Desolate Canyon. Kill that Red-Armored\nguy named Ringabolt.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==7){
					if(idC==0){
						menuTalking.SendMessage("Set","Wow, I didn't think you'd do it.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","You're shaping up to be one of our greatest agents,\n my friend.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","Hold on, getting another call right now.");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","(Yes? Uh-huh. Are you sure?)");
						curC++;
					}else if(idC==4){
						menuTalking.SendMessage("Set","(Alright. Jeez ok I got it.)");
						curC++;
					}else if(idC==5){
						menuTalking.SendMessage("Set","I hate to do this to you bud, but you've got one\nmore big job to do...");
						curC++;
						// Stage 7 ends by setting the quest to 8, the Mech City briefing.
						allegianceQuest=8;
						LevelUpAllegiance();
					}else{
						StartCoroutine(ExitTalking ());
					}
				}else if(idB==8){
					if(idC==0){
						menuTalking.SendMessage("Set","Gray Enigma isn't for everyone. We do all the dirty work.");
						curC++;
					}else if(idC==1){
						menuTalking.SendMessage("Set","Our clients pay us large sums of credits to do things\nthat no one else will.");
						curC++;
					}else if(idC==2){
						menuTalking.SendMessage("Set","The Galaxy has been shaped and molded into what it is\ntoday by the hands of Gray Enigma's ruthless operatives.");
						curC++;
					}else if(idC==3){
						menuTalking.SendMessage("Set","And YOU are our most ruthless operative...");
						curC++;
					}else if(idC==4){
						menuTalking.SendMessage("Set","...Which is why we need you to blow up all of Mech City.");
						curC++;
					}else{
						StartCoroutine(ExitTalking ());
						// Again the exit is started before MenuStory is called.
						MenuStory();
					}
				}else if(idB==9){
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","I knew your loyalty was with us.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Godspeed, Enigma Agent.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","Typical. An Agent full of promise throws his talents\naway...");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Looks like I'll have to do the job myself. Mech City\nwill be destroyed.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						if(idC==0){
							menuTalking.SendMessage("Set","You've made a grave mistake...");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Don't wander into Mech City, now. Gray Enigma doesn't\ntake kindly to defectors.");
							curC++;
						}else{
							StartCoroutine(ExitTalking ());
						}
					}else{
						
					}
				}else if(idB==10){
					// Stage 10 unlocks arena 3 for choices 1 and 2, on the step after their last
					// line. Choice 3 exits at once, and any other choice does nothing.
					if(choice==1){
						if(idC==0){
							menuTalking.SendMessage("Set","Who would've thought Mech City had a defense like\nthat!?");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Looks like we'll have to try destroying Mech City\nagain one day...");
							curC++;
						}else{
							//unlock arena
							if(arenaUnlocked[3]==0){
								Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
								PreviewLabs.PlayerPrefs.SetInt("arena3",1);
								arenaUnlocked[3]=1;
								GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
							}
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==2){
						if(idC==0){
							menuTalking.SendMessage("Set","You missed out on becoming something great.");
							curC++;
						}else if(idC==1){
							menuTalking.SendMessage("Set","Get out of my face!");
							curC++;
						}else{
							//unlock arena
							if(arenaUnlocked[3]==0){
								Instantiate(Resources.Load ("txtF"), MenuScript.player.transform.position, Quaternion.identity);
								PreviewLabs.PlayerPrefs.SetInt("arena3",1);
								arenaUnlocked[3]=1;
								GetComponent<AudioSource>().PlayOneShot(Resources.Load("Au/glitter")as AudioClip, Menuu.soundLevel/10);
							}
							StartCoroutine(ExitTalking ());
						}
					}else if(choice==3){
						StartCoroutine(ExitTalking());
					}else{
						
					}
				}else{
					StartCoroutine(ExitTalking ());
				}
			}else{
				// Anyone not of allegiance 3 gets three lines of refusal.
				if(idC==0){
					menuTalking.SendMessage("Set","Hmm...");
					curC++;
				}else if(idC==1){
					menuTalking.SendMessage("Set","You don't have what it takes to join Gray Enigma.");
					curC++;
				}else if(idC==2){
					menuTalking.SendMessage("Set","We only train the best operatives in the Galaxy.");
					curC++;
				}else{
					StartCoroutine(ExitTalking ());
				}
			}
		}
		
		// The second name field is copied from the first after every branch, so both show the same
		// speaker. When no branch set a name, both keep the previous one.
		txtTalkingName[1].text=txtTalkingName[0].text;
	}
}
