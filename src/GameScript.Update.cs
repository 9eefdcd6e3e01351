/*
 * Reads keyboard and mouse input every frame and routes it to the inventory, crafting, quest,
 * planet, build, combat and pause handlers defined elsewhere in the class. The flags
 * inventoryOpen, pausing, buildMode, combatMode, talking and dead, together with the held item in
 * holdingItem, decide which branch a click reaches. Most handlers are chosen by a mouse raycast
 * that reads the hit object's layer, tag and name, and the name is parsed as a slot index. Apart
 * from the droid shortcut, nothing runs unless MenuScript.player is set. In the inventory, left
 * click moves whole stacks and right click moves single items or splits; outside it, the same
 * buttons build, talk or toggle combat.
 */
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

public partial class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Unity calls this once per frame. Apart from the held-shift test, every input check is an
	/// edge test (GetKeyDown, GetButtonDown, GetMouseButtonDown), so each press is handled only in
	/// the frame it happens.
	/// </summary>
	void Update () {
		//Check if in Droid Events and an Inactive Droid exists
		if (Input.GetButtonDown("Droid") && hoveringobj && !dead) {
			// Droid slots are tried in order 0, 1, 2, and only the first one that is inactive and
			// whose inventory slot (42, 43 or 44) holds an id of 1000 or more is activated, so one
			// press starts at most one droid; e.g. with droid 0 active and slot 43 holding id
			// 1002, droid 1 starts.
			if (!activated[0] && inventory[42].id >= 1000) {
				ActivateDroid(0);	
			}
			else if (!activated[1] && inventory[43].id >= 1000) {
				ActivateDroid(1);
			}
			else if (!activated[2] && inventory[44].id >= 1000) {
				ActivateDroid(2);
			}
		}
        //Check if theres a player right now
        if (MenuScript.player) {
            //Check if you're building methodically
            if (Input.GetKeyDown("b") && !dead) {
                // The b key toggles build mode; it is ignored while dead.
                if (buildMode) {
                    ExitBuildMode();
                }
                else {
                    // On entry the hover preview is cleared to the transparent material and
                    // curBlockID is reset to 0 before EnterBuildMode, so no block is previewed
                    // until one is chosen.
                    hoverSprite.GetComponent<Renderer>().material = (Material)Resources.Load("mat/trans");
                    curBlockID = 0;
                    EnterBuildMode();
                }
            }
            //keeping track of shifting for actions
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
				// shifting stays true every frame a shift key is held and is cleared in the
				// release frame; the storage, gather, craft and inventory click handlers below
				// read it to choose shift-click transfers over plain selection.
				shifting = true;
			}
			if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift)) {
				shifting = false;
			}
			//Progress bar
			if (activateWaiting) {
				// The bar's x scale tracks immobile directly; once immobile reaches 2 the waiting
				// flag is cleared and the bar is no longer updated, so a value of 2 is the last
				// length shown.
				halfBarImmobile.transform.localScale = new Vector3 (immobile, halfBarImmobile.transform.localScale.y, halfBarImmobile.transform.localScale.z);
				if (immobile >= 2f) {
					activateWaiting = false;
				}
			}
			//In Inventory Raycasting
			if (inventoryOpen) {
				// Hover pass: casts up to 5 units against mask 65536, which is 1 << 16, so only
				// colliders on layer 16 are hit. The tag chooses the hover panel, and the object's
				// name must be a plain integer slot index, because int.Parse throws on anything
				// else.
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit, 5f, 65536)) {
					if (hit.transform.gameObject.tag == "storage") {
						HoverItemStorage (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "craft") {
						HoverItemCraft (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "mod") {
						HoverItemMod (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "alchemy") {
						// Alchemy slots share the craft array, so their hover reuses
						// HoverItemCraft with the same index.
						HoverItemCraft (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "quest") {
						HoverItemQuest (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "stat") {
						HoverStat (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "sd") {
						HoverDroid (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "gather") {
						HoverItemGather (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "combat") {
						HoverCombatChip (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "recipe") {
						HoverRecipeSelect (int.Parse (hit.transform.gameObject.name));
					}
					else if (hit.transform.gameObject.tag == "planet") {
						// A planet is only hovered while it has portal uses left or is marked -1,
						// the value the selection code below displays as infinite.
						int tempPlanet = int.Parse (hit.transform.gameObject.name);
						if (portalUses[tempPlanet] > 0 || portalUses[tempPlanet] == -1) {
							HoverPlanet (tempPlanet);
						}
					}
					else {
						// Any layer-16 object with none of the tags above is treated as a main
						// inventory slot.
						HoverItem(int.Parse (hit.transform.gameObject.name));
					}
				}
				//detect planet selection 
				else if (Physics.Raycast(ray, out hit, 5f, 1)) {
					if (hit.transform.gameObject.tag == "difficulty") {
						HoverDifficulty();
					}
					else {
						hoverItem.SetActive(false);
					}
				}
				else {
					hoverItem.SetActive(false);
				}
			}
			//CHEATING stuff CONSTANT
			#region
			//PlanetExploration
            if (Input.GetKeyDown("x") && debugMode) {
                // Debug key: sets every cell of the 10 by 12 recipeUnlocked0 grid to 1 and saves
                // each one under a key built from its indices, e.g. i = 3, j = 7 gives "0p3r7",
                // then advances allegianceQuest and levels allegiance with choice 3.
                for (int i = 0; i < 10; i++) {
                    for (int j = 0; j < 12; j++) {
                        recipeUnlocked0[i, j] = 1;
                        PreviewLabs.PlayerPrefs.SetInt ("0p" + i + "r" + j, recipeUnlocked0[i, j]);	
                    }
                }
                allegianceQuest++;
                choice = 3;
                LevelUpAllegiance();
            }
			if (Input.GetKeyDown(KeyCode.Y) && inventoryOpen) {
				// Y clears the typed sequence; j, k and l then append "0", "1" and "2" and call
				// CheckCheat after each digit, so CheckCheat sees the string after every keypress.
				// Each key plays its own clip at soundLevel / 10.
				cheatstring = string.Empty;
				GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/ch99"),Menuu.soundLevel/10f);
			}
			if (Input.GetKeyDown("j")) {
				if (inventoryOpen) {
					cheatstring += "0";
					CheckCheat();
					GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/ch0"),Menuu.soundLevel/10f);	
				}
				//if in game, go to next ending
				else if (debugMode) {
					// Outside the inventory, j does not add a digit; in debug mode it calls dVict
					// instead.
					dVict();
				}
			}
			if (Input.GetKeyDown("k") && inventoryOpen) {
				cheatstring += "1";
				CheckCheat ();
				GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/ch1"),Menuu.soundLevel/10f);
			}
			if (Input.GetKeyDown("l") && inventoryOpen) {
				cheatstring += "2";
				CheckCheat ();
				GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/ch2"),Menuu.soundLevel/10f);
			}
			if (Input.GetKeyDown("z") && debugMode) {
				// Both experience shortcuts reset SpawnerScript.perceval, unload unused assets and
				// add 10 to playerBaseStat entries 0 and 4; z grants 202000 experience through two
				// AddExp calls, while g grants 20000.
				SpawnerScript.perceval = 0;
                Resources.UnloadUnusedAssets();
				AddExp (2000);
                AddExp (200000);
                playerBaseStat[0] += 10;
                playerBaseStat[4] += 10;
			}
			if (Input.GetKeyDown("g") && debugMode) {
				SpawnerScript.perceval = 0;
                Resources.UnloadUnusedAssets();
                AddExp (20000);
                playerBaseStat[0] += 10;
                playerBaseStat[4] += 10;
			}
			if (Input.GetKeyDown ("c") && debugMode) {
				TD(10);
			}
			// The six UseItem buttons map to indices 0 to 5; in combat mode the same index goes to
			// UseSkill instead of UseItem.
			if (Input.GetButtonDown("UseItem1")) {
				if (combatMode) {
					UseSkill (0);
				}else{
					UseItem (0);
				}
			}
			if (Input.GetButtonDown("UseItem2")) {
				if (combatMode) {
					UseSkill (1);
				}else{
					UseItem (1);
				}
			}
			if (Input.GetButtonDown("UseItem3")) {
				if (combatMode) {
					UseSkill (2);
				}else{
					UseItem (2);
				}
			}
			if (Input.GetButtonDown("UseItem4")) {
				if (combatMode) {
					UseSkill (3);
				}else{
					UseItem (3);
				}
			}
			if (Input.GetButtonDown("UseItem5")) {
				if (combatMode) {
					UseSkill (4);
				}else{
					UseItem (4);
				}
			}
			if (Input.GetButtonDown("UseItem6")) {
				if (combatMode) {
					UseSkill (5);
				}else{
					UseItem (5);
				}
			}
			if (Input.GetKeyDown(KeyCode.Comma) && debugMode) {
				RefreshMODS (); 
			}
			if (Input.GetKeyDown("v") && debugMode && debugMode) {
				allegianceQuest -= 1;
			}
			if (Input.GetKeyDown("o") && debugMode) {
				// Adds experience straight to the items in inventory slots 36, 37 and 38; the key
				// 0 below adds 700 to slots 36 and 38 only.
				inventory[36].exp += 1000;
				inventory[37].exp += 1000;
				inventory[38].exp += 1000;
			}
			if (Input.GetKeyDown("h") && debugMode) {
				RecoverHP (15);
				RecoverMana (15);
			}
			if (Input.GetKeyDown("0") && debugMode) {
				inventory[36].exp += 700;
				inventory[38].exp += 700;
			}

			// Debug spawn, only while capped is below 1. Unity's integer Random.Range excludes its
			// upper bound, so Random.Range(26, 27) always yields 26 and (595, 596) always 595,
			// while (600, 605) yields 600 to 604 and (900, 906) yields 900 to 905.
			if (Input.GetKeyDown("i") && capped < 1 && debugMode) {
				if (Network.isServer) {
					// Network.Instantiate runs only on the server here, and the RPC is sent
					// AllBuffered so clients that join later also receive the call.
					GameObject lewis = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity,0);
					lewis.GetComponent<NetworkView>().RPC("Chip", RPCMode.AllBuffered, Random.Range (26,27));
				}
				if (Network.isServer) {
					Network.Instantiate(Resources.Load ("e/mechDragon"), new Vector3(MenuScript.player.transform.position.x + Random.Range (10,25), MenuScript.player.transform.position.y + 5, 0),Quaternion.identity,0);
				}
				// The item is flattened into 11 ints in the order id, q, exp, tier, corrupted,
				// aspect[0..2], aspectLvl[0..2], because the RPC carries it as a plain int array;
				// Init and SpawnItem receive it in this order.
				Item tempItem = new Item(Random.Range (595,596),1,99999999,3,0,new int[3],new int[3]);
				int[] data = {tempItem.id,tempItem.q,tempItem.exp,tempItem.tier,tempItem.corrupted,tempItem.aspect[0],tempItem.aspect[1],tempItem.aspect[2],tempItem.aspectLvl[0],tempItem.aspectLvl[1],tempItem.aspectLvl[2]};
				if (Network.isServer) {
					GameObject lewis = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity,0);
					lewis.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered,data);
				}
				else {
					// On a client the same data goes to the server through the SpawnItem RPC,
					// together with the player's position, instead of being instantiated locally.
					GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server,data,MenuScript.player.transform.position);
				}
				tempItem = new Item(Random.Range (842,843),10,999999,3,0,new int[3],new int[3]);
				data = new int[]{tempItem.id,tempItem.q,tempItem.exp,tempItem.tier,tempItem.corrupted,tempItem.aspect[0],tempItem.aspect[1],tempItem.aspect[2],tempItem.aspectLvl[0],tempItem.aspectLvl[1],tempItem.aspectLvl[2]};
				if (Network.isServer) {
					GameObject lewis = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity,0);
					lewis.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered,data);
				}
				else {
					GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server,data,MenuScript.player.transform.position);
				}			
				tempItem = new Item(Random.Range (742,743),10,999999,3,0,new int[3],new int[3]);
				data = new int[]{tempItem.id,tempItem.q,tempItem.exp,tempItem.tier,tempItem.corrupted,tempItem.aspect[0],tempItem.aspect[1],tempItem.aspect[2],tempItem.aspectLvl[0],tempItem.aspectLvl[1],tempItem.aspectLvl[2]};
				if (Network.isServer) {
					GameObject lewis = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity,0);
					lewis.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered,data);
				}
				else {
					GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server,data,MenuScript.player.transform.position);
				}
				tempItem = new Item(Random.Range (600,605),10,999999,3,0,new int[3],new int[3]);
				data = new int[]{tempItem.id,tempItem.q,tempItem.exp,tempItem.tier,tempItem.corrupted,tempItem.aspect[0],tempItem.aspect[1],tempItem.aspect[2],tempItem.aspectLvl[0],tempItem.aspectLvl[1],tempItem.aspectLvl[2]};
				if (Network.isServer) {
					GameObject lewis = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity,0);
					lewis.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered,data);
				}
				else {
					GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server,data,MenuScript.player.transform.position);
				}
				tempItem = new Item(Random.Range (900,906),1,999999,3,0,new int[3],new int[3]);
				data = new int[]{tempItem.id,tempItem.q,tempItem.exp,tempItem.tier,tempItem.corrupted,tempItem.aspect[0],tempItem.aspect[1],tempItem.aspect[2],tempItem.aspectLvl[0],tempItem.aspectLvl[1],tempItem.aspectLvl[2]};
				if (Network.isServer) {
					GameObject lewis = (GameObject)Network.Instantiate(Resources.Load("i"), MenuScript.player.transform.position, Quaternion.identity,0);
					lewis.GetComponent<NetworkView>().RPC("Init", RPCMode.AllBuffered,data);
				}
				else {
					GetComponent<NetworkView>().RPC("SpawnItem",RPCMode.Server,data, MenuScript.player.transform.position);
				}
			}
			#endregion
			//IN GAME ESCAPE
			if (Input.GetButtonDown("Cancel") && !dead && !PlayerScript.beaming) {
				//escape inventory
				if (inventoryOpen) {
					// Escape priority: an open inventory is closed first (and a conversation
					// behind it is ended too), then talking, then combat mode, then build mode,
					// and only when none of these apply does the pause menu open.
					CloseAllMenus();
					if (talking) {
						StartCoroutine(ExitTalking());
					}
				}
				//escape talking
				else if (talking) {
					StartCoroutine(ExitTalking());
				}
				//escape combat mode
				else if (combatMode) {
					// Combat mode is left through a coroutine, so the mode change finishes over
					// later frames rather than in this one.
					StartCoroutine (ExitCombatMode());
				}
				else if (buildMode) {
					ExitBuildMode();
				}
				//open pause window
				else {
					PauseMenu ();
				}
				//in either case
				if (buildMode) {
					// Runs after whichever branch above ran, so build mode is also left when
					// Escape closed the inventory or ended a conversation.
					ExitBuildMode();
				}
			}
			if (Input.GetKeyDown(KeyCode.P)) {
			}
			//OPEN INVENTORY
			if (Input.GetButtonDown("Inventory") && !pausing && !dead) {
				// From combat mode, the inventory key ends combat first and then still reaches the
				// toggle below, so the inventory can open with the same press.
				if (combatMode) {
					exitingcombatmode = true;
					StartCoroutine(ExitCombatMode());
				}
				// While build mode is on, the press only leaves build mode and the inventory stays
				// closed; otherwise it toggles the inventory.
				if (buildMode) {
					ExitBuildMode();
				}
				else if (inventoryOpen) {
					CloseAllMenus ();
				}
				else {
					if (talking) {
						StartCoroutine(ExitTalking());
					}
					// The experience bar refresh runs as a coroutine and the stats are refreshed
					// before inventoryOpen is set and the main panel is shown.
					StartCoroutine(RefreshExpBar());
					// Text is written to a pair of objects, [0] first and then [1] copied from it;
					// the planet name, hostile level and portal-use labels below follow the same
					// pattern.
					txtName[0].text = Menuu.curName+string.Empty;
					txtName[1].text = txtName[0].text;
					RefreshStats();
					inventoryOpen = true;
					GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/invOpen"),Menuu.soundLevel/10f);
					inventoryMain.SetActive(true);
					menuStory.SetActive(false);
				}
			}
			//PAUSING
			if (pausing) {
				// Pause clicks cast 5 units with no layer mask and act on the hit object's name;
				// no other click handling runs while pausing is true.
				if (Input.GetMouseButtonDown(0)) {
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast(ray, out hit, 5f)) {
						switch (hit.transform.gameObject.name) {
						case "bResume":
							GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
							// Resume sets Time.timeScale back to 1 and clears pausing, so game
							// clicks are handled again from the next frame.
							Time.timeScale = 1;
							menuPause.SetActive (false);
							pausing = false;
							break;
						case "bOptions":
							GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
							Options ();
							break;
						case "bQuit":
							GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
							// The saving overlay is shown before Quit is called.
							savingGameMenu.SetActive (true);
							Quit ();
							break;
						case "bHigherM":
							// Argument 1 raises and 0 lowers the music level; the sound buttons
							// below use the same convention.
							ChangeMusic(1);
							break;
						case "bLowerM":
							ChangeMusic(0);
							break;
						case "bHigherS":
							ChangeSound(1);
							break;
						case "bLowerS":
							ChangeSound(0);
							break;
                        case "bFullscreen":
                            Fullscreen();
                            break;
						}
					}
				}
			}
			else {
				//IN GAME RAYCASTING 
				#region
				//RAYCAST FOR UI ELEMENTS--
				
				//ITEM MOVING
                if (Input.GetMouseButtonDown(0) && inventoryOpen) {
					// A left click in the inventory casts 7 units with no layer mask, 2 more than
					// the hover pass. Layer 16 holds slots, a hit on layer 17 drops the held item,
					// and any other hit is dispatched by button name.
					ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast(ray, out hit, 7f)) {
						if (hit.transform.gameObject.layer == 16) {
							if (hit.transform.gameObject.tag == "storage") {
								slotID = int.Parse (hit.transform.gameObject.name);
								// Storage is paged 30 slots at a time, so the clicked slot is
								// offset by the page: slot 4 on page 2 is storage index 64. The
								// Place, Swap and Combine calls still receive the on-page slotID.
								int pSlot = slotID + (curStoragePage * 30);
								if (holdingItem.id != 0) {
									if (storage[pSlot].id == holdingItem.id) {
										// Throughout this file, ids below 300 or of 2000 and above
										// count as stackable: matching stackable items combine,
										// while matching ids in 300..1999 are swapped instead of
										// merged.
										if (holdingItem.id < 300 || holdingItem.id >= 2000) {
											CombineItemStorage(slotID);
										}
										else {
											SwapItemStorage(slotID);
										}
									}
									else if (storage[pSlot].id == 0) {
										print ("placing item in storage");
										PlaceItemStorage (slotID);
									}
									else {
										SwapItemStorage(slotID);
									}
								}
								else if (storage[pSlot].id != 0) {
									// With an empty hand, a plain click picks the stack up and a
									// shift-click runs ShiftClickStorage.
									if (!shifting) {
										SelectItemStorage(slotID);
									}
									else {
										StartCoroutine(ShiftClickStorage(slotID));
									}
								}
								else {
									print ("no item in storage");
								}
							}
							else if (hit.transform.gameObject.tag == "stat") {
								//NONE
							}
							else if (hit.transform.gameObject.tag == "sd") {
								slotID = int.Parse (hit.transform.gameObject.name);
								// Ship droid levels go up to 5, and each click buys the next level
								// at GetDroidCost(level + 1); e.g. going from level 2 costs
								// GetDroidCost(3). Without enough credits Error(3) is shown and
								// nothing changes; gatherers are refreshed together with the
								// droids.
								if (shipDroid[slotID] < 5) {
									int tempCost = GetDroidCost(shipDroid[slotID]+1);
									if (GetCredits() >= tempCost) {
										RemoveCredits (tempCost);
										shipDroid[slotID] += 1;
										RefreshShipDroids();
                                        RefreshGatherers();
									}
									else {
										Error(3);
									}
								}
							}
							else if (hit.transform.gameObject.tag == "gather") {
								slotID = int.Parse (hit.transform.gameObject.name);
								// Every branch with an item in hand ends in Error(0), so gather
								// slots only give items out: a plain click selects, and a
								// shift-click moves the item through ShiftClickGather only while
								// menuGather is active.
								if (holdingItem.id != 0) {
									if (gatherStorage[slotID].id == holdingItem.id) {
										if (holdingItem.id < 300 || holdingItem.id >= 2000) {
											Error (0);
										}
										else { 
											Error (0);
										}
									}
									else if (storage[slotID].id == 0) {
										Error (0);
									}
									else {
										Error (0);
									}
								}
								else if (gatherStorage[slotID].id != 0) {
									if (!shifting) {
										SelectItemGather (slotID);
									}
									else if (menuGather.activeSelf) {
										//SHIFT
										StartCoroutine(ShiftClickGather (slotID));
									}
								}
								else {
								}
							}
							else if (hit.transform.gameObject.tag == "recipe") {
								// A recipe click crafts at once through QuickCraft when the recipe
								// at (curRecipePage, slotID) is unlocked for the current craftType
								// and the hand is empty or holds the same item with an id below
								// 300. Other craft types ignore recipe clicks.
								slotID = int.Parse(hit.transform.gameObject.name);
								print ("hit recipe");
								if (craftType == 0) {
									if (GetRecipeUnlocked0(curRecipePage,slotID) == 1) {
										print ("recipeunlcoked good");
										Item tempItem = GetRecipeItem(curRecipePage,slotID);
										if (holdingItem.id == 0 || (holdingItem.id == tempItem.id && holdingItem.id < 300)) {
											StartCoroutine (QuickCraft(tempItem.id,tempItem.q));
										}
									}
								}
                                else if (craftType == 1) {
                                    if (recipeUnlocked1[curRecipePage,slotID] == 1) {
                                        print("recipeunlcoked good");
                                        Item tempItem = GetRecipeItem(curRecipePage,slotID);
                                        if (holdingItem.id == 0 || (holdingItem.id == tempItem.id && holdingItem.id < 300)) {
                                            StartCoroutine(QuickCraft(tempItem.id,tempItem.q));
                                        }
                                    }
                                }
							}
							else if (hit.transform.gameObject.tag == "craft") {
                                // craftType picks the forge's rules. Types 0, 1 and 3 share one
                                // shape: the same id combines if stackable or swaps if the
                                // placement check passes, and an empty or occupied slot takes only
                                // a held id in the type's range (101..199 for type 0, 11..39 for
                                // type 1) that CanPlaceCraft accepts. Anything else is ignored
                                // without an error.
                                if (craftType == 0) {
									print ("HIT GEAR FORGE");
									slotID = int.Parse (hit.transform.gameObject.name);
									if (holdingItem.id != 0) {
										if (craft[slotID].id == holdingItem.id) {
											if (holdingItem.id < 300 || holdingItem.id >= 2000) {
												CombineItemCraft (slotID);
											}
											else { 
												if (CanPlaceCraft (holdingItem.id)) {
													SwapItemCraft (slotID);
												}
											}
										}
										else if (craft[slotID].id == 0) {
											if (holdingItem.id > 100 && holdingItem.id < 200) {
												if (CanPlaceCraft (holdingItem.id)) {
													PlaceItemCraft (slotID);
												}
												else {
												}
											}
											else {
											}
										}
										else {
											if (holdingItem.id > 100 && holdingItem.id < 200) {
												if (CanPlaceCraft (holdingItem.id)) {
													SwapItemCraft (slotID);
												}
												else {
												}
											}
											else {
											}
										}
									}
									else if (craft[slotID].id != 0) {
										print ("selecting item from craft. shifting: "+shifting+"  menuCraft:"+menuCraft.activeSelf);
										if (!shifting) {
											SelectItemCraft (slotID);
										}
										else if (shifting && menuCraft.activeSelf){
											StartCoroutine(ShiftClickCraft (slotID));
										}
									}
									else {
										print ("no item in craft");
									}
								}
								else if (craftType == 1) {
									slotID = int.Parse (hit.transform.gameObject.name);
									if (holdingItem.id != 0) {
										if (craft[slotID].id == holdingItem.id) {
											if (holdingItem.id < 300 || holdingItem.id >= 2000) {
												CombineItemCraft (slotID);
											}
											else { 
												if (CanPlaceCraft (holdingItem.id)) {
													SwapItemCraft (slotID);
												}
											}
										}
										else if (craft[slotID].id == 0) {
											if (holdingItem.id > 10 && holdingItem.id < 40) {
												if (CanPlaceCraft (holdingItem.id)) {
													PlaceItemCraft (slotID);
												}
												else {
												}
											}
											else {
											}
										}
										else {
											if (holdingItem.id > 10 && holdingItem.id < 40) {
												if (CanPlaceCraft (holdingItem.id)) {
													SwapItemCraft (slotID);
												}
												else {
												}
											}
											else {
											}
										}
									}
									else if (craft[slotID].id != 0) {
										if (!shifting) {
											SelectItemCraft (slotID);
										}
										else if (shifting && menuCraft.activeSelf){
											StartCoroutine(ShiftClickCraft (slotID));
										}
									}
									else {
										print ("no item in craft");
									}
								}
								else if (craftType == 2) {
                                    //1 == gem
									slotID = int.Parse (hit.transform.gameObject.name);
                                    // Type 2: slot 1 ignores every click. A held item is first
                                    // checked against the excluded ids and the bands 750..799 and
                                    // 850..899; slot 0 then accepts the listed id bands and slot 2
                                    // accepts 89..91, each only while that slot is empty.
                                    if (slotID != 1) {
                                        if (holdingItem.id != 0) {
                                            if (holdingItem.id != 449 && holdingItem.id != 448 && holdingItem.id != 598 && holdingItem.id != 648
                                                && holdingItem.id != 347 && holdingItem.id != 712 && holdingItem.id != 713 && holdingItem.id != 714
                                                && holdingItem.id != 812 && holdingItem.id != 725 && holdingItem.id != 726
                                                && (holdingItem.id < 750 || holdingItem.id >= 800) && (holdingItem.id < 850 || holdingItem.id >= 900)) {

                                                
                                                if (slotID == 0) {
                                                    // && binds tighter than ||, so each band carries its
                                                    // own craft[0].id == 0 test; e.g. id 603 passes only
                                                    // while slot 0 is empty. A passing item still needs
                                                    // GetItemLevel(exp) of at least 10, otherwise
                                                    // Error(12) is shown.
                                                    if (holdingItem.id >= 1000 && holdingItem.id < 1006 && craft[0].id == 0 || holdingItem.id >= 450 && holdingItem.id < 456 && craft[0].id == 0
                                                        || holdingItem.id >= 500 && holdingItem.id < 506 && craft[0].id == 0 || holdingItem.id >= 600 && holdingItem.id < 612 && craft[0].id == 0
                                                        || holdingItem.id >= 550 && holdingItem.id < 562 && craft[0].id == 0
                                                        || holdingItem.id >= 350 && holdingItem.id < 362 && craft[0].id == 0
                                                        || holdingItem.id >= 400 && holdingItem.id < 412 && craft[0].id == 0 || holdingItem.id >= 300 && holdingItem.id < 312 && craft[0].id == 0
                                                        || holdingItem.id >= 700 && holdingItem.id < 712 && craft[0].id == 0 || holdingItem.id >= 800 && holdingItem.id < 812 && craft[0].id == 0 ) {
                                                        //Item Level
                                                        if (GetItemLevel(holdingItem.exp) >= 10) {
                                                            PlaceItemCraft(slotID);
                                                        }
                                                        else {
                                                            print ("itemlevel is"+GetItemLevel (holdingItem.exp)+" exp:"+holdingItem.exp);
                                                            Error(12);
                                                        }
                                                    }
                                                }
                                                else if (slotID == 2 && holdingItem.id >= 89 && holdingItem.id < 92 && craft[2].id == 0) {
                                                    PlaceItemCraft (slotID);
                                                }
                                            }
                                        }
                                        else if (craft[slotID].id != 0) {
                                            if (!shifting) {
                                                SelectItemCraft (slotID);
                                            }
                                            else if (shifting && menuCraft.activeSelf){
                                                StartCoroutine(ShiftClickCraft (slotID));
                                            }
                                        }
                                        else {
                                            print ("no item in craft");
                                        }
                                    }
                                }
                                //ARTIFACT CRAFT
                                else if (craftType == 3) {
                                    // Type 3 uses CanPlaceCraft2 instead of CanPlaceCraft for both
                                    // placing and swapping, and an empty slot only takes ids
                                    // 104..106, 114..116, 124..126 or 134..136.
                                    slotID = int.Parse (hit.transform.gameObject.name);
                                    if (holdingItem.id != 0) {
                                        if (craft[slotID].id == holdingItem.id) {
                                            if (holdingItem.id < 300 || holdingItem.id >= 2000) {
                                                CombineItemCraft (slotID);
                                            }
                                            else { 
                                                if (CanPlaceCraft2 (holdingItem.id)) {
                                                    SwapItemCraft (slotID);
                                                }
                                            }
                                        }
                                        else if (craft[slotID].id == 0) {
                                            if (
                                                //Weapon Core
                                                (holdingItem.id > 103 && holdingItem.id < 107) || (holdingItem.id > 113 && holdingItem.id < 117)
                                                || (holdingItem.id > 123 && holdingItem.id < 127) || (holdingItem.id > 133 && holdingItem.id < 137)) {
                                                if (CanPlaceCraft2 (holdingItem.id)) {
                                                    PlaceItemCraft (slotID);
                                                }
                                                else {
                                                }
                                            }
                                        }
                                        else {
                                        }
                                    }
                                    else if (craft[slotID].id != 0) {
                                        if (!shifting) {
                                            SelectItemCraft (slotID);
                                        }
                                        else if (shifting && menuCraft.activeSelf){
                                            StartCoroutine(ShiftClickCraft (slotID));
                                        }
                                    }
                                    else {
                                        print ("no item in craft");
                                    }
                                }
							}
							else if (hit.transform.gameObject.tag == "alchemy") {
                                //alchemy forge
								print ("HIT alchemy FORGE");
								// Alchemy slots live in the same craft array. A non-matching held
								// item goes in only if its id is below 100 and CanPlaceCraft
								// allows it, and an empty hand always selects the slot, with no
								// shift-click path.
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									if (craft[slotID].id == holdingItem.id) {
										if (holdingItem.id < 300 || holdingItem.id >= 2000) {
											CombineItemCraft (slotID);
										}
										else { 
											if (CanPlaceCraft (holdingItem.id)) {
												SwapItemCraft (slotID);
											}
										}
									}
									else if (craft[slotID].id == 0 && holdingItem.id<100) {
										if (CanPlaceCraft (holdingItem.id)) {
											PlaceItemCraft (slotID);
										}
										else {
										}
									}
									else {
										if (holdingItem.id<100) {
											if (CanPlaceCraft (holdingItem.id)) {
												SwapItemCraft (slotID);
											}
											else {
											}
										}
										else {
										}
									}
								}
								else if (craft[slotID].id != 0) {
									print ("selecting item from craft");
									SelectItemCraft (slotID);
								}
								else {
									print ("no item in craft");
								}
							}
							else if (hit.transform.gameObject.tag == "mod") {
								// Mod slots take only held ids 300..999, ignoring anything else,
								// and only give back items in that same range.
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									if (holdingItem.id < 300 || holdingItem.id >= 1000) {
										//Nothing
									}
									else {
										if (modSlot[slotID].id == 0) {
											PlaceItemMod (slotID);
										}
										else {
											SwapItemMod (slotID);
										}
									}
								}
								else if (modSlot[slotID].id >= 300 && modSlot[slotID].id < 1000) {
									SelectItemMod (slotID);
								}
							}
							else if (hit.transform.gameObject.tag == "quest") {
								slotID = int.Parse (hit.transform.gameObject.name);
								// Type 1 quests take the held item when its id matches thingID.
								// E.g. with 10 needed and 6 delivered, holding 7 completes the
								// quest and leaves 3 in hand, while holding 3 raises progress to 9
								// and empties the hand. A completed quest clicked with an empty
								// hand is selected for its reward.
								if (quest[slotID].type == 1) {
									if (quest[slotID].thingID == holdingItem.id) {
										if (quest[slotID].numberOf2 < quest[slotID].numberOf) {
											if (quest[slotID].numberOf2+holdingItem.q >= quest[slotID].numberOf) {
												GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/questp"),Menuu.soundLevel/10f);
												Instantiate (Resources.Load ("clickBurst"),new Vector3 (inventoryQuestIcon[slotID].transform.position.x,inventoryQuestIcon[slotID].transform.position.y,0),Quaternion.identity);
												holdingItem.q -= quest[slotID].numberOf - quest[slotID].numberOf2;
												quest[slotID].numberOf2 = quest[slotID].numberOf;
												RefreshHoldingSlot ();
												RefreshQuestProgress ();
											}
											else {
												GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/glitter"),Menuu.soundLevel/10f);
												quest[slotID].numberOf2 += holdingItem.q;
												holdingItem = EmptyItem ();
												RefreshQuestProgress ();
												RefreshHoldingSlot ();
											}
										}
									}
									else if (holdingItem.id == 0) {
										print (quest[slotID] + " " + quest[slotID].numberOf2);
										if (quest[slotID].numberOf == quest[slotID].numberOf2) {
											//Select item, then open reward window to choose reward
											SelectItemQuest (slotID);
										}
									}
								}
								else if (quest[slotID].type == 2 && holdingItem.id == 0) {
									// Type 2 quests have no delivery step; they can only be
									// selected, with an empty hand, once numberOf2 equals
									// numberOf.
									print (quest[slotID] + " " + quest[slotID].numberOf2);
									if (quest[slotID].numberOf == quest[slotID].numberOf2) {
										//Select item, then open reward window to choose reward
										SelectItemQuest (slotID);
									}
								}
							}
							else if (hit.transform.gameObject.tag == "planet") {
								slotID = int.Parse (hit.transform.gameObject.name);
								// Selecting a usable planet moves the selector over its guard
								// object while keeping the selector's own z, sets curPlanet, loads
								// the material "mat/planet" plus the index, plays the planet
								// animation and fills in the name and hostile-level labels.
								if (portalUses[slotID] > 0 || portalUses[slotID] == -1) {
									GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/confirm"),Menuu.soundLevel/10f);
									planetSelector.transform.position = new Vector3(planetGuard[slotID].transform.position.x,planetGuard[slotID].transform.position.y,
									                                                planetSelector.transform.position.z);
									curPlanet = slotID;
									planetObj.GetComponent<Renderer>().material = (Material)Resources.Load("mat/planet"+curPlanet);
									planetObj.GetComponent<Animation>().Play();
									txtPlanetName[0].text = string.Empty + GetPlanetName(curPlanet);
									txtPlanetName[1].text = txtPlanetName[0].text;
									txtHostile[0].text = "Hostile Lv." + GetPlanetHostile(curPlanet);
									txtHostile[1].text = txtHostile[0].text;
									// Positive uses show the count and -1 shows "Infinite"; a
									// planet with 0 uses never gets here because of the check
									// above.
									if (portalUses[curPlanet] > 0) {
										txtPortalUses [0].text = "Portal Uses: " + portalUses[curPlanet];
                                        txtPortalUses[1].text = txtPortalUses[0].text;
									}
									else if (portalUses[curPlanet] == -1) {
                                        txtPortalUses [0].text = "Portal Uses: Infinite";
                                        txtPortalUses[1].text = txtPortalUses[0].text;
									}
								}
							}
							else if (hit.transform.gameObject.tag == "combat") {
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									// A held chip with the same id as the slot's chip leaves both
									// unchanged; an empty slot takes the chip and a different chip
									// is swapped.
									if (combatChips[slotID] == holdingItem.id) {
										//do not replace
									}
									else if (combatChips[slotID] == 0) {
										//if nothing in there
										PlaceCombatChip(slotID);
									}
									else {
										//replace
										SwapCombatChip(slotID);
									}
								}
								else if (combatChips[slotID] != 0) {
									SelectCombatChip (slotID);
								}
								else {
								}
							}
							//Normal Inventory
							else {
								slotID = int.Parse(hit.transform.gameObject.name);
								// The emblemForging, trashing and prisming modes take over
								// inventory clicks. With an item in hand nothing happens, a
								// qualifying slot is processed, and any other slot ends the mode
								// by calling the same method its button calls and clearing its
								// Again flag. Emblem forging needs a quantity of 10 or more and an
								// id below 37, trashing refuses ids 51 and 52 and slots of 36 or
								// higher, and prisming takes ids 86 to 88.
								if (emblemForging) {
									if (holdingItem.id != 0) {
										//Dont Hold Item
									}
									else if (inventory[slotID].q >= 10 && inventory[slotID].id < 37) {
										//Forge Emblem
										ForgeEmblem(slotID);
									}
									else {
										EmblemForging();
										emblemAgain = false;
									}
								}
								else if (trashing) {
									if (holdingItem.id != 0) {
										//Dont Hold Item
									}
									else if (inventory[slotID].id != 52 && inventory[slotID].id != 51 && slotID < 36) {
										TrashItem(slotID);
									}
									else {
										Trasher();
										trashAgain = false;
									}
								}
								else if (prisming) {
									if (holdingItem.id != 0) {
										//Dont Hold Item
									}
									else if (inventory[slotID].id > 85 && inventory[slotID].id < 89) {
										PrismItem(slotID);
									}
									else {
										Prismer();
										prismAgain = false;
									}
								}
								else if (holdingItem.id != 0) {
									if (inventory[slotID].id == holdingItem.id) {
										if (holdingItem.id < 300 || holdingItem.id >= 2000) {
											CombineItem (slotID);
										}
										else { 
											SwapItem(slotID);
										}
									}
									else if (inventory[slotID].id == 0) {
										PlaceItem (slotID);
									}
									else {
										SwapItem (slotID);
									}
								}
								else if (inventory[slotID].id != 0) {
									// With an empty hand, a shift-click sends the item to storage
									// when the storage menu is active, otherwise to the craft
									// slots when the craft menu is active and CanPlaceCraft
									// accepts the item.
									if (!shifting) {
										SelectItem (slotID);
									}
									else if (menuStorage.activeSelf) {
										//SHIFT
										StartCoroutine(ShiftClick (slotID));
									}
									else if (menuCraft.activeSelf && CanPlaceCraft(inventory[slotID].id)) {
										//SHIFT 2
										StartCoroutine(ShiftClick2 (slotID));
									}
								}
								else {
								}
								
							}
						}
						else if (hit.transform.gameObject.layer == 17) {
							// droppingItem is set before DropItem runs, so later clicks on this
							// layer do nothing while it stays set.
							if (holdingItem.id != 0 && !droppingItem) {
								droppingItem = true;
								DropItem();
							}
						}
						else {
							// Hits outside layers 16 and 17 are buttons, matched by the hit
							// object's name.
							switch (hit.transform.gameObject.name) {
							case "bRecipe2":
								CraftCheck ();
								menuRecipe.SetActive (false);
								menuCraft.SetActive (true);
								break;
							case "bRecipe":
								RefreshRecipe ();
								menuCraft.SetActive (false);
								menuRecipe.SetActive (true);
								break;
							case "bRecUp":
								RecipeUp ();
								break;
							case "bRecDown":
								RecipeDown ();
								break;
							case "bPlanetTele":
								PlanetTele ();
								break;
							case "bChallenge":
								ChallengeUp ();
								break;
							case "bStorageU":
								UpgradeStorage ();
								break;
							case "bShuffle":
								Shuffle();
								break;
								//CRAFT TABS
								#region
							case "page0":
								// The tabs page0 to page11 select craft pages 0 to 11.
								SelectPage(0);
								break;
							case "page1":
								SelectPage(1);
								break;
							case "page2":
								SelectPage(2);
								break;
							case "page3":
								SelectPage(3);
								break;
							case "page4":
								SelectPage(4);
								break;
							case "page5":
								SelectPage(5);
								break;
							case "page6":
								SelectPage(6);
								break;
							case "page7":
								SelectPage(7);
								break;
							case "page8":
								SelectPage(8);
								break;
							case "page9":
								SelectPage(9);
								break;
							case "page10":
								SelectPage(10);
								break;
							case "page11":
								SelectPage(11);
								break;
								#endregion
							case "bEmblem":
								// The emblem, trash and prism buttons start their mode only with
								// an empty hand.
								if (holdingItem.id == 0) {
									EmblemForging();
									emblemAgain = false;
								}
								break;
							case "bTrasher":
								if (holdingItem.id == 0) {
									Trasher ();
									trashAgain = false;
								}
								break;
							case "bPrism":
								if (holdingItem.id == 0) {
									Prismer ();
									prismAgain = false;
								}
								break;
							case "bCraft":
							case "bCraftAlch":
							case "bCraftCook":
								GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
								Craft ();
								break;
								
							case "bAddMod0":
								GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
								AddMod (0);
								break;
							case "bAddMod1":
								GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
								AddMod (1);
								break;
							case "bAddMod2":
								GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
								AddMod (2);
								break;
								//BY PLANET CHOICE
							case "bb0":
								SelectArenaBoss (0);
								break;
							case "bb1":
								SelectArenaBoss (1);
								break;
							case "bb2":
								SelectArenaBoss (2);
								break;
							case "bb3":
								SelectArenaBoss (3);
								break;
							case "bb4":
								SelectArenaBoss (4);
								break;
							default:
								// Clicking any object that matches no button name ends whichever
								// of the three modes is active.
								if (emblemForging) {
									EmblemForging();
									emblemAgain = false;
								}
								if (trashing) {
									Trasher();
									trashAgain = false;
								}
								if (prisming) {
									Prismer ();
									prismAgain = false;
								}
								break;
							}
						}
					}
				}
				//OUTSIDE INVENTORY
				else if (Input.GetMouseButtonDown(0)) {
					//building
					if (buildMode) {
						// Placing needs at least one block in curBlockSlot. The hover position is
						// cast to int and mapped to a 64 by 64 cell grid with (x + 62) / 4: x = 10
						// gives cell 18, x = -62 gives 0, x = 193 gives 63, and x = 194 gives 64,
						// which is rejected. C# integer division truncates toward zero, so x = -65
						// also gives cell 0.
						if (inventory[curBlockSlot].q > 0) {
							int hX = (int)hoverBuild.transform.position.x;
							int hY = (int)hoverBuild.transform.position.y;
							int hX2 = (hX+62)/4;
							int hY2 = (hY+62)/4;
							if ((hX2 < 64 && hX2 >= 0) && (hY2 < 64 && hY2 >= 0)) {
								//Place bg
								if (curBlockID >= 2200 && curBlockID < 2300) {
									// Walls only need an empty wall cell, while special and normal
									// tiles need both the main and the special cell to be empty.
									if (chunkWorldWall.grid[hX2, hY2] == 0) {
										int[] args = { hX, hY, curBlockID };
										// The tile manager receives the un-divided world
										// coordinates and the block id as one int array through
										// SendMessage.
										WallManager.SendMessage("PlaceTile", args);
										hoverBuild.SendMessage("Refresh");
										GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"),Menuu.soundLevel/10f);
										// Each placement uses one block; when the slot runs out,
										// build mode is left and the preview and curBlockID are
										// reset as on entry.
										inventory[curBlockSlot].q -= 1;
										RefreshSlot (curBlockSlot);
										if (inventory[curBlockSlot].q <= 0 && buildMode) {
											ExitBuildMode();
											hoverSprite.GetComponent<Renderer>().material = (Material)Resources.Load("mat/trans");
											curBlockID = 0;
										}
									}
								}
								//Place sp
								else if (curBlockID >= 2100 && curBlockID < 2200 || curBlockID >= 2400) {
									if (chunkWorld.gridSpecial[hX2, hY2] == 0 && chunkWorld.grid[hX2, hY2] == 0) {
                                        // Id 2107 is refused with Error(11) while gatherer is set.
                                        if (curBlockID == 2107 && gatherer) {
                                            Error(11);
                                        }
                                        else {
										    int[] args = { hX, hY, curBlockID };
										    TileManager.SendMessage("PlaceTileSpecial", args);
										    hoverBuild.SendMessage("Refresh");
										    GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"),Menuu.soundLevel/10f);
										    inventory[curBlockSlot].q -= 1;
										    RefreshSlot (curBlockSlot);
										    if (inventory[curBlockSlot].q <= 0 && buildMode) {
											    ExitBuildMode();
											    hoverSprite.GetComponent<Renderer>().material = (Material)Resources.Load("mat/trans");
											    curBlockID = 0;
										    }
                                        }
									}
								}
								//Place tile
								else if (curBlockID >= 2000) {
									if (chunkWorld.grid[hX2, hY2] == 0 && chunkWorld.gridSpecial[hX2, hY2] == 0) {
										int[] args = { hX, hY, curBlockID };
										TileManager.SendMessage("PlaceTile", args);
										hoverBuild.SendMessage("Refresh");
										GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"),Menuu.soundLevel/10f);
										inventory[curBlockSlot].q -= 1;
										RefreshSlot (curBlockSlot);
										if (inventory[curBlockSlot].q <= 0 && buildMode) {
											ExitBuildMode();
											hoverSprite.GetComponent<Renderer>().material = (Material)Resources.Load("mat/trans");
											curBlockID = 0;
										}
									}
								}
							}
						}
					}
					else {
						//Droid
						if (hoveringobj && !dead) {
							// Outside the inventory, a left click also activates a droid while
							// hovering, using the same slot order as the Droid button.
							if (!activated[0] && inventory[42].id >= 1000) {
								ActivateDroid(0);	
							}
							else if (!activated[1] && inventory[43].id >= 1000) {
								ActivateDroid(1);
							}
							else if (!activated[2] && inventory[44].id >= 1000) {
								ActivateDroid(2);
							}
						}
						// Dialog and popup buttons are matched by name on a 7-unit cast with no
						// layer mask.
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast(ray, out hit, 7f)) {
							switch (hit.transform.gameObject.name) {
							case "bMainMenu":
								SelectedOption();
								GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
								MainMenu();
								break;
							case "bClone":
								SelectedOption();
								GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/bHit"),Menuu.soundLevel/10f);
								Clone();
								break;
							case "bAccept":
								menuUnlocked.SetActive(false);
								break;
								//POPUP PSNC 6
							case "p0":
								SelectChest(0);
								// Each chest popup p0..p5 selects its chest, spawns the pclicky
								// effect at the button's x and y with z 0, and sends Clicky to the
								// button without requiring a receiver.
								Instantiate ((GameObject)Resources.Load("pclicky"), new Vector3(hit.transform.position.x,hit.transform.position.y,0),Quaternion.identity);
								hit.transform.gameObject.SendMessage("Clicky",SendMessageOptions.DontRequireReceiver);
								break;
							case "p1":
								SelectChest(1);
								Instantiate ((GameObject)Resources.Load("pclicky"), new Vector3(hit.transform.position.x,hit.transform.position.y,0),Quaternion.identity);
								hit.transform.gameObject.SendMessage("Clicky",SendMessageOptions.DontRequireReceiver);
								break;
							case "p2":
								SelectChest(2);
								Instantiate ((GameObject)Resources.Load("pclicky"), new Vector3(hit.transform.position.x,hit.transform.position.y,0),Quaternion.identity);
								hit.transform.gameObject.SendMessage("Clicky",SendMessageOptions.DontRequireReceiver);
								break;
							case "p3":
								SelectChest(3);
								Instantiate ((GameObject)Resources.Load("pclicky"), new Vector3(hit.transform.position.x,hit.transform.position.y,0),Quaternion.identity);
								hit.transform.gameObject.SendMessage("Clicky",SendMessageOptions.DontRequireReceiver);
								break;
							case "p4":
								SelectChest(4);
								Instantiate ((GameObject)Resources.Load("pclicky"), new Vector3(hit.transform.position.x,hit.transform.position.y,0),Quaternion.identity);
								hit.transform.gameObject.SendMessage("Clicky",SendMessageOptions.DontRequireReceiver);
								break;
							case "p5":
								SelectChest(5);
								Instantiate ((GameObject)Resources.Load("pclicky"), new Vector3(hit.transform.position.x,hit.transform.position.y,0),Quaternion.identity);
								hit.transform.gameObject.SendMessage("Clicky",SendMessageOptions.DontRequireReceiver);
								break;
								//TALKING
							case "talking":
								// While MenuTalking is still writing, a click is passed to the
								// talking menu; once writing is done, the click advances the
								// conversation with Talk(curA, curB, curC).
								if (MenuTalking.isWriting) {
									menuTalking.SendMessage ("Click");
								}
								else {
									Talk (curA,curB,curC);
								}
								break;
							case "bChoice0":
								//Fate 
								SelectChoice (0);
								break;
							case "bChoice1":
								SelectChoice (1);
								break;
							case "bChoice2":
								SelectChoice (2);
								break;
							default:
								break;
							}
						}
					}
				}
//Right click
if (Input.GetMouseButtonDown(1) || Input.GetButtonDown("CombatMode")) {
    // In the world, right click or the CombatMode button is ignored while a combat switch is
    // running, while dead, talking or using an item, or while PlayerScript.beamed is set.
    if (!inventoryOpen && !combatSwitching && !dead && !talking && !usingItem && !PlayerScript.beamed) {
        if (buildMode) {
            // In build mode, right click removes what occupies the cell, checking the main tile
            // grid, then the special grid, then the wall grid, so one click removes one layer. It
            // uses the same cell mapping as placement and returns no block to the inventory.
            int hX = (int)hoverBuild.transform.position.x;
            int hY = (int)hoverBuild.transform.position.y;
            int hX2 = (hX+62)/4;
            int hY2 = (hY+62)/4;
            if ((hX2 < 64 && hX2 >= 0) && (hY2 < 64 && hY2 >= 0)) {
                if (chunkWorld.grid[hX2,hY2] != 0) {
                    int[] args = { hX, hY };
                    TileManager.SendMessage("DestroyTile", args);
                    hoverBuild.SendMessage("Refresh");
                    GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"),Menuu.soundLevel/10f);
                }
                else if (chunkWorld.gridSpecial[hX2,hY2] != 0) {
                    int[] args = { hX, hY };
                    TileManager.SendMessage("DestroyTileSpecial", args);
                    hoverBuild.SendMessage("Refresh");
                    GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"),Menuu.soundLevel/10f);
                }
                else if (chunkWorldWall.grid[hX2,hY2] != 0) {
                    int[] args = { hX, hY };
                    WallManager.SendMessage("DestroyTile", args);
                    hoverBuild.SendMessage("Refresh");
                    GetComponent<AudioSource>().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"),Menuu.soundLevel/10f);
                }
            }
        }
        else {
            // combatSwitching is set before the coroutine starts so repeated presses fail the
            // guard above. Entering combat needs an item in inventory slot 36; without one the
            // flag is cleared at once, since no switch starts.
            combatSwitching = true;//preventing button spam
            if (combatMode) {
                StartCoroutine (ExitCombatMode());
            }
            else {
                if (inventory[36].id != 0) {
                    combatMode = true;
                    StartCoroutine (EnterCombatMode());
                }
                else {
                    combatSwitching = false;
                }
                
            }
        }
    }
    else if (inventoryOpen) {
        // Right click in the inventory casts 5 units, against 7 for left click, and works with
        // single items. A stackable held item drops one into an empty slot or a matching stack
        // under 9999 and is otherwise swapped, while a non-stackable one is placed or swapped
        // whole. With an empty hand, ids 300..1999 are picked up whole and anything else is split.
        ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 5f)) {
            if (hit.transform.gameObject.layer == 16) {
                if (hit.transform.gameObject.tag == "storage") {
								slotID = int.Parse (hit.transform.gameObject.name);
								// Same 30-slot page offset as the left-click storage path.
								int pSlot = slotID + (30*curStoragePage);
								if (holdingItem.id != 0) {
									if (holdingItem.id < 300 || holdingItem.id >= 2000) {
										// A matching stack already at 9999 fails this test and
										// goes to SwapItemStorage.
										if (storage[pSlot].id == 0 || (storage[pSlot].id == holdingItem.id && storage[pSlot].q < 9999)) {
											PlaceOneItemStorage(slotID);
										}
										else {
											SwapItemStorage(slotID);
										}
									}
									else if (storage[pSlot].id == 0) {
										PlaceItemStorage (slotID);
									}
									else {
										SwapItemStorage(slotID);
									}
								}
								else if (storage[pSlot].id >= 300 && storage[pSlot].id < 2000) {
									SelectItemStorage(slotID);
								}
								else {
									SplitItemStorage(slotID);
								}
							}
							else if (hit.transform.gameObject.tag == "stat") {
								//NONE
							}
							else if (hit.transform.gameObject.tag == "sd") {
								//NONE
							}
							else if (hit.transform.gameObject.tag == "quest") {
								//NONE
							}
							else if (hit.transform.gameObject.tag == "mod") {
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									if (holdingItem.id < 300 || holdingItem.id >= 1000) {
										//Nothing
									}
									else {
										if (modSlot[slotID].id == 0) {
											PlaceItemMod (slotID);
										}
										else {
											SwapItemMod (slotID);
										}
									}
								}
								else if (modSlot[slotID].id >= 300 && modSlot[slotID].id < 1000) {
									SelectItemMod (slotID);
								}
							}
							else if (hit.transform.gameObject.tag == "gather") {
								// Held items always get Error(0) here, and an empty hand selects
								// the gather slot whether or not it holds anything.
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									if (holdingItem.id < 300 || holdingItem.id >= 2000) {
										if (gatherStorage[slotID].id == 0 || (gatherStorage[slotID].id == holdingItem.id && gatherStorage[slotID].q < 9999)) {
                                            Error(0);
										}
										else {
                                            Error(0);
										}
									}
									else if (gatherStorage[slotID].id == 0) {
                                        Error(0);
									}
									else {
                                        Error(0);
									}
								}
								else {
									SelectItemGather(slotID);
								}
							}
							else if (hit.transform.gameObject.tag == "craft") {
								// Right click on a craft slot only acts on stackable held items
								// that CanPlaceCraft accepts, and of those only ids 101..199 are
								// placed one at a time or swapped; other held items do nothing.
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									if (holdingItem.id < 300 || holdingItem.id >= 2000) {
										if (CanPlaceCraft (holdingItem.id)) {
											if (craft[slotID].id == 0 || (craft[slotID].id == holdingItem.id && craft[slotID].q < 9999)) {
												if (holdingItem.id > 100 && holdingItem.id < 200) {
													PlaceOneItemCraft(slotID);
												}
												else {
                                                    if (holdingItem.id > 100 && holdingItem.id < 200) {
                                                        SwapItemCraft (slotID);
                                                    }
                                                    else {
                                                    }
                                                }
                                            }
                                            else {
                                                if (holdingItem.id > 100 && holdingItem.id < 200) {
                                                    SwapItemCraft (slotID);
                                                }
                                                else {
                                                }
									        }
										}
										else {
										}
									}
								}
								else if (craft[slotID].id >= 300 && craft[slotID].id < 2000 || slotID >2) {
									// && binds tighter than ||, so any craft slot above 2 is
									// picked up whole whatever it holds, while slots 0..2 split
									// stacks whose ids are outside 300..1999.
									SelectItemCraft(slotID);
								}
								else {
									SplitItemCraft(slotID);
								}
							}
							else if (hit.transform.gameObject.tag == "planet") {
								//Do nothing
							}
							else if (hit.transform.gameObject.tag == "recipe") {
								//Do nothing
							}
							else if (hit.transform.gameObject.tag == "combat") {
								//Do nothing
							}
							else {
								// The remaining layer-16 slots are the main inventory and follow
								// the same single-item rules as storage, without a page offset.
								slotID = int.Parse (hit.transform.gameObject.name);
								if (holdingItem.id != 0) {
									if (holdingItem.id < 300 || holdingItem.id >= 2000) {
										// 9999 is the stack cap checked here; a matching stack
										// already at 9999 goes to SwapItem instead of taking one
										// more.
										if (inventory[slotID].id == 0 || (inventory[slotID].id == holdingItem.id && inventory[slotID].q < 9999)) {
											PlaceOneItem(slotID);
										}
										else {
											SwapItem(slotID);
										}
									}
									else if (inventory[slotID].id == 0) {
										PlaceItem (slotID);
									}
									else {
										SwapItem(slotID);
									}
								}
								else if (inventory[slotID].id >= 300 && inventory[slotID].id < 2000) {
									SelectItem(slotID);
								}
								else {
									SplitItem (slotID);
								}
							}
						}
					}
				}
				}
				#endregion
			}
		}
	}
}
