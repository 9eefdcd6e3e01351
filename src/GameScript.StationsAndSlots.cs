/*
 * Opens the station menus (gear mods, quests, the four forges, gathering, storage, prism and
 * trasher), toggles the prism, trash and emblem cursor modes, teleports the player between the
 * ship and instances, binds the player's droids, and puts picked-up items and combat chips into
 * the shared arrays. Each opener loads sounds and materials from Resources, refreshes the panels
 * it shows, and leaves inventoryMain active with inventoryOpen set to true. The slot refreshers
 * all draw a slot the same way: the icon comes from "i/i" plus the id. Ids from 300 up to 1999
 * also show a backing picked by tier, which animates at tier 3, and a count label appears only
 * when the quantity is above 1. AddItem, AddItemGather and the AddChip pair fill the first
 * matching or empty slot, then report the outcome to the pickup object through FinalReply.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class GameScript : MonoBehaviour
{public void NPCGearMod()
   {if (combatMode){exitingcombatmode=true;
print("exitcombatmode");
StartCoroutine(ExitCombatMode());} 
    else {print("notcomabtmode");}
    StartCoroutine(RefreshExpBar());
    
    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/questbot"), Menuu.soundLevel/10);
    // Slot contents are redrawn before the panel is shown, so it never appears with stale icons.
    RefreshGearMods();
    menuGearMods.SetActive(true);
        // The wiring object gets its "Animd2" message only here; the quest menu plays no such
        // animation.
        modWires.gameObject.SendMessage("Animd2");
              inventoryMain.SetActive(true);  inventoryOpen=true;
    
    }
    public void NPCQuest()
   {
       if (combatMode){exitingcombatmode=true;
print("exitcombatmode");
StartCoroutine(ExitCombatMode());} 
    else {print("notcomabtmode");}
     
    StartCoroutine(RefreshExpBar());
    
    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/questbot"), Menuu.soundLevel/10);
    // Quest progress is refreshed before menuQuest becomes visible, as with the gear mods above.
    RefreshQuestProgress();
    menuQuest.SetActive(true);
              inventoryMain.SetActive(true);  inventoryOpen=true;
    
    }
    
    public void GearForge()
    {
        StartCoroutine(RefreshExpBar());
        // Each label is written at index 0 and copied to index 1, so both text objects always show
        // the same string. The other forge openers follow the same pattern.
        txtCraftName[0].text=("Gear Forge");
        txtCraftName[1].text=(txtCraftName[0].text);

        txtCraftTip[0].text=("Combine different Emblems of the same tier. [Tier 1-3]");
        txtCraftTip[1].text=(txtCraftTip[0].text);

        barCraft.GetComponent<Renderer>().material = (Material)Resources.Load("mat/barForge");
        // craftType 0 marks the Gear Forge; Alchemy uses 1, Ultimate Forge 2 and Creation Machine
        // 3.
        craftType = 0;
        craftValue=0;
        // An x scale of 0 empties the craft progress bar, and craftValue is zeroed with it, so
        // each station opens with no progress.
        barCraft.transform.localScale = new Vector3(0, 0.6f, 1);
        crafting = true;
        bRecipe.SetActive(true);
        StartCoroutine(Crafting());
        menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load("mat/menuForge");
        menuCraft.SetActive(true);
        // CraftCheck runs after the menu is active and craftType is set, so it sees the station
        // that was just chosen.
        CraftCheck();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);  inventoryOpen=true;
    }
    void RefreshGatherStorage()
    {
        // Redraws all nine gathering slots. For example, an item with id 450 and tier 3 gets the
        // "iBack3" backing, animated; an item with id 120 gets no backing.
        for (int i = 0; i < 9; i++)
        {
            gatherStorageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + gatherStorage[i].id);
            AnimIcon ani = (AnimIcon)gatherStorageIconBack[i].GetComponent("AnimIcon");
            if ((gatherStorage[i].id < 300) || (gatherStorage[i].id >= 2000))
            {
                gatherStorageIconBack[i].SetActive(false);
                ani.anim = 0;
            }
            else
            {
                gatherStorageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + gatherStorage[i].tier);
                
                if (gatherStorage[i].tier == 3)
                {
                    ani.anim = 1;
                }
                else
                {
                    ani.anim = 0;
                }
                gatherStorageIconBack[i].SetActive(true);
            }
            // A quantity of 1 or less leaves the label blank, so single items and empty slots show
            // no number.
            if (gatherStorage[i].q > 1){txtQgatherStorage[i].text = string.Empty + gatherStorage[i].q;}
                else{txtQgatherStorage[i].text = string.Empty;}
        }

        
    }
    void RefreshShipDroids()
    {
        // The six droid icons take their material from "mat/sd" plus the shipDroid value for each
        // bay.
        for(int i=0;i<6;i++)
        {shipDroidIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("mat/sd" + shipDroid[i]);}
        
    }
    public void Gather()
    {
        StartCoroutine(RefreshExpBar());
        // Both gathering panels are redrawn before menuGather is shown.
        RefreshGatherStorage();
        RefreshShipDroids();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true); inventoryOpen=true;
        menuGather.SetActive(true);
    }
    public void Cooking()
    {
        // Sets craftType to 2, the same value Ultimate Forge uses, but opens only the inventory,
        // with no craft menu and no Crafting coroutine.
        craftType = 2;
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);   inventoryOpen=true;
    }
    public void Alchemy()
    {
        StartCoroutine(RefreshExpBar());
        craftType = 1;
        barCraft.GetComponent<Renderer>().material = (Material)Resources.Load("mat/barAlch");
        txtCraftName[0].text=("Alchemy Station");
        txtCraftName[1].text=(txtCraftName[0].text);
        // The hint text tells the player that Alchemy takes three ingredients.
        txtCraftTip[0].text=("Combine 3 Plants, Bugs, or Monster Parts.");
        txtCraftTip[1].text=(txtCraftTip[0].text);
        menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load("mat/menuAlchemy");
        craftValue=0;
        barCraft.transform.localScale = new Vector3(0, 0.6f, 1);
        crafting = true;
        bRecipe.SetActive(true);
        StartCoroutine(Crafting());
        menuCraft.SetActive(true);
        CraftCheck();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);  inventoryOpen=true;
    }

    public void UltimateForge()
    {
        StartCoroutine(RefreshExpBar());
        craftType = 2;
        barCraft.GetComponent<Renderer>().material = (Material)Resources.Load("mat/barUlt");
        txtCraftName[0].text=("Ultimate Forge");
        txtCraftName[1].text=(txtCraftName[0].text);

        txtCraftTip[0].text=("Combine a Lv.10 piece of Gear with any Prism.");
        txtCraftTip[1].text=(txtCraftTip[0].text);
        menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load("mat/menuUltimate");
        craftValue = 0;
        barCraft.transform.localScale = new Vector3(0, 0.6f, 1);
        crafting = true;
        // Here the Crafting coroutine is started before the recipe button is shown, in the
        // opposite order to Gear Forge and Alchemy.
        StartCoroutine(Crafting());
        bRecipe.SetActive(true);
        menuCraft.SetActive(true);
        CraftCheck();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);   inventoryOpen=true;
    }
    public void CreationForge()
    {
        StartCoroutine(RefreshExpBar());
        craftType = 3;
        barCraft.GetComponent<Renderer>().material = (Material)Resources.Load("mat/barCre");
        txtCraftName[0].text=("Creation Machine");
        txtCraftName[1].text=(txtCraftName[0].text);
        txtCraftTip[0].text=("Combine tier 4-6 Emblems for a chance at RARE Gear.");
        txtCraftTip[1].text=(txtCraftTip[0].text);
        menuCraftObj.GetComponent<Renderer>().material = (Material)Resources.Load("mat/menuCreation");
        craftValue = 0;
        barCraft.transform.localScale = new Vector3(0, 0.6f, 1);
        crafting = true;
        StartCoroutine(Crafting());
        // The Creation Machine is the only station that hides the recipe button.
        bRecipe.SetActive(false);
        menuCraft.SetActive(true);
        CraftCheck();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);  inventoryOpen=true;
    }
    public void Prism()
    {
        StartCoroutine(RefreshExpBar());
        menuPrism.SetActive(true);
        // Stops any leftover button animation from an earlier prism mode, so the menu opens in a
        // still state.
        bbPrism.GetComponent<Animation>().Stop();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);  inventoryOpen=true;
    }
    public void Trash()
    {
        StartCoroutine(RefreshExpBar());
        menuTrasher.SetActive(true);
        // Same as the prism button: stops the trasher button animation when the menu opens.
        bbTrasher.GetComponent<Animation>().Stop();
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);  inventoryOpen=true;
    }
    /// <summary>
    /// Toggles prism mode. Turning it on plays the button animation, shows the prism cursor, hides
    /// the system cursor and asks loopBox to play loop 1. Turning it off undoes each step and sends
    /// "Cease". Trasher and EmblemForging repeat this pattern with their own flag, button and
    /// cursor.
    /// </summary>
    void Prismer()
    {
        if(!prisming)
        {
            prisming=true;
            bbPrism.GetComponent<Animation>().Play();
            cursorPrism.SetActive(true);
            // The system cursor is hidden so that only the prism cursor object marks the pointer
            // while the mode is on.
            Cursor.visible=false;
            loopBox.gameObject.SendMessage("PlayLoops",1);
        }
        else
        {
            prisming=false;
            bbPrism.GetComponent<Animation>().Stop();
            cursorPrism.SetActive(false);
            Cursor.visible=true;
            loopBox.SendMessage("Cease");

        }
    }
    void Trasher()
    {
        if(!trashing)
        {
            trashing=true;
            bbTrasher.GetComponent<Animation>().Play();
            cursorTrasher.SetActive(true);
            Cursor.visible=false;
            loopBox.gameObject.SendMessage("PlayLoops",1);
        }
        else
        {
            trashing=false;
            bbTrasher.GetComponent<Animation>().Stop();
            cursorTrasher.SetActive(false);
            Cursor.visible=true;
            loopBox.SendMessage("Cease");

        }
    }
    void EmblemForging()
    {
        if(!emblemForging)
        {

            emblemForging=true;
            bbEmblem.GetComponent<Animation>().Play();
            cursorEmblemForge.SetActive(true);
            Cursor.visible=false;
            loopBox.gameObject.SendMessage("PlayLoops",1);
        }
        else
        {
            emblemForging=false;
            bbEmblem.GetComponent<Animation>().Stop();
            cursorEmblemForge.SetActive(false);
            Cursor.visible=true;
            loopBox.SendMessage("Cease");
        }
    }
    public void Storage()
    {curStoragePage = 0;
        StartCoroutine(RefreshStoragePage(curStoragePage));
        StartCoroutine(RefreshExpBar());
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/invOpen"), Menuu.soundLevel/10);
        inventoryMain.SetActive(true);
        menuStorage.SetActive(true); inventoryOpen=true;
        // Hides the renderers of the twelve buttons up to and including storageLevel and shows the
        // rest. For example, with storageLevel 2, buttons 0–2 are hidden and 3–11 stay visible.
        for (int i = 0; i < 12; i++)
        {
            if (i <= storageLevel)
            {
                storageButton[i].GetComponent<Renderer>().enabled = false;
            }
            else { storageButton[i].GetComponent<Renderer>().enabled = true; }
        }
        // The cost is fetched before the level check, but at level 11 it goes unused and "Max Lvl"
        // is shown in both labels instead.
        int cost = GetStorageUpgradeCost(storageLevel);
        if (storageLevel == 11)
        {
            txtStorageCost[0].text = ("Max Lvl");
            txtStorageCost[1].text = "Max Lvl";
        }
        else
        {
            txtStorageCost[0].text = string.Empty + cost;
            txtStorageCost[1].text = string.Empty + cost;
        }
    }
    /// <summary>
    /// Draws one page of 30 storage slots. All the work runs on the first step of the coroutine,
    /// and it ends after one yield.
    /// </summary>
    IEnumerator RefreshStoragePage (int p)
    { 
        // Moves the selector onto page button p and keeps its own z, so it stays in front of or
        // behind the buttons as before.
        storageSelect.transform.position=new Vector3(storageButton[p].transform.position.x,storageButton[p].transform.position.y,storageSelect.transform.position.z);
        for (int i = 0; i < 30; i++)
        {
            // Turns a visible slot into a storage index. For example, on page 2, slot 5 reads
            // storage[65].
            int trueI = i + (p * 30);
            storageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + storage[trueI].id);
            AnimIcon aIcon = (AnimIcon)storageIconBack[i].GetComponent("AnimIcon");
            if ((storage[trueI].id < 300) || (storage[trueI].id >= 2000))
            {
                storageIconBack[i].SetActive(false);
                aIcon.anim = 0;
            }
            else
            {
                storageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + storage[trueI].tier);
                if (storage[trueI].tier == 3)
                {
                    aIcon.anim = 1;
                }
                else
                {
                    aIcon.anim = 0;
                }
                storageIconBack[i].SetActive(true);

            }
            // Unlike the other refreshers, this one also needs a nonzero id before it shows a
            // count.
            if (storage[trueI].q > 1 && (storage[trueI].id > 0)) { txtQStorage[i].text = string.Empty + storage[trueI].q; }
            else { txtQStorage[i].text = string.Empty; }
        }
        yield return null;
    }
    public void TeleportPlayer(int a)
    {
        // A value of 99 means a return to the ship and clears inInstance. Any other value checks
        // objectives first and then marks the player as in an instance.
        if (a == 99)
        {
            inInstance = false;
            MenuScript.player.SendMessage("Initialize");
            StartCoroutine(Teleport(a));
        }
        else
        {
            CheckObjectives();
            inInstance = true;
            MenuScript.player.SendMessage("Initialize");
            StartCoroutine(Teleport(a));
        }
        // Teleport runs at once up to its first wait, so the lines before the wait finish before
        // this call. ParticleEffects therefore sets the final particle state, which can undo the
        // ship branch's loop that turns off the first three particle objects.
        ParticleEffects();
    }
    void ParticleEffects()
    {
        // Turns on only the particle object whose index equals SpawnerScript.curBiome and turns
        // off the others. If curBiome is out of range, all of them stay off.
        for (int i = 0; i < particles.Length; i++)
        {
            if(i == SpawnerScript.curBiome)
        {particles[i].SetActive(true);}
            else
            {particles[i].SetActive(false);}
        }
    }
    IEnumerator Teleport(int a)
    {
        print("Teleport()");
        if (MenuScript.player)
        {
            // Energy is refilled and the droids are deactivated on every teleport, whichever way
            // the player goes.
            energy=maxenergy;UpdateEnergy();
            DeactivateDroids();
            if (a == 99)
            {
                inShip = true;
                // Random.Range with whole numbers gives −4 to 4 here, so the x offset from
                // spawnPos is between −0.4 and 0.4.
                MenuScript.player.transform.position = new Vector3(spawnPos.x + UnityEngine.Random.Range(-4, 5) * .1f, spawnPos.y, 0);
                // Only the server sees the build text on the ship.
                if (Network.isServer) { txtBuild.SetActive(true); } else { txtBuild.SetActive(false); }
                for (int i = 0; i < 3; i++)
                { particles[i].SetActive(false); }
                MenuScript.player.SendMessage("Initialize");
                // nextBiome is reset to 0 when the player arrives back on the ship.
                nextBiome = 0;
            }
            else
            {
                inShip = false;
                // Random.Range(-5, 5) with whole numbers gives −5 to 4, so instance arrivals land
                // between x 241.0 and 242.8, at y −2.
                MenuScript.player.transform.position = new Vector3(242 +UnityEngine.Random.Range(-5, 5)* .2f, -2f, 0);
                txtBuild.SetActive(false);
                if (Network.isServer)
                {
                    // Only the server rolls RandomEvent, and biomes 8, 9 and 12 never get one.
                    if (SpawnerScript.curBiome == 8 || SpawnerScript.curBiome == 9 || SpawnerScript.curBiome == 12) { }
                    else { RandomEvent(); }
                    
                } 
                MenuScript.player.SendMessage("Initialize");
            }
            // The camera follows the player on x only, keeping its own y and z.
            Camera.main.transform.position = new Vector3(MenuScript.player.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
            // The beam RPC, sent to every client, goes out 1.5 seconds after the move.
            yield return new WaitForSeconds(1.5f);
            MenuScript.player.GetComponent<NetworkView>().RPC("Beam", RPCMode.All, 1);
        }
        else { print("no player"); }
        // The camera rotation is reset on both paths: after the wait when a player exists, or at
        // once when there is none.
        Camera.main.transform.eulerAngles = new Vector3(0,0,0);
    }
    void DeactivateDroids()
    {
        // Clears all six activation flags. DontRequireReceiver lets Deactivate go to droids that
        // have no handler for it without raising an error.
        for (int i = 0;i<6;i++)
        {activated[i] = false;
            
            if(droid[i].gameObject)
        {droid[i].SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver);}}
    }
    public void InitializeDroids()
    {
        if (MenuScript.player)
        {droidManager = MenuScript.player.transform.FindChild("DM").gameObject;
            for (int i = 0; i < 6; i++)
            {
            // DroidManager holds all six, under DM or unparented: after a retry as at the start.
            droid[i] = droidManager.GetComponent<DroidManager>().droid[i];
            }
            UpdateDroids();
            // Inventory slots 42–44 feed droids 0–2. Only ids from 1000 to 1999 send SetStats; for
            // example, id 1005 in slot 43 is sent to droid[1].
            for (int i = 42; i < 45; i++)
            {
                if (inventory[i].id >= 1000 && inventory[i].id < 2000)
                { droid[i - 42].SendMessage("SetStats", inventory[i].id); }
            }
        }
    }
    public void PickUpItem(GameObject g)
    {
        // Passes this GameObject to the item's Request handler, so that the item has this object
        // to answer.
        g.SendMessage("Request", gameObject);
    }

    void RefreshSlotCraft(int i)
    {if (craft[i].q <= 0) { craft[i] = EmptyItem(); }
        craftIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + craft[i].id);
            AnimIcon ani = (AnimIcon)craftIconBack[i].GetComponent("AnimIcon");
            if ((craft[i].id < 300) || (craft[i].id >= 2000))
            {
                craftIconBack[i].SetActive(false);
                ani.anim = 0;
            
            }
            else
            {
                craftIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + craft[i].tier);
                print("inviconback tier " + craft[i].tier);
                if (craft[i].tier == 3)
                {ani.anim = 1;}
                else
                {ani.anim =  0;}
                craftIconBack[i].SetActive(true);
            }
        if (craft[i].q > 1){txtQCraft[i].text = string.Empty + craft[i].q;}
                else{txtQCraft[i].text = string.Empty;}
    }

    /// <summary>
    /// Unlike the other slot refreshers, this one shows no quantity label.
    /// </summary>
    void RefreshSlotMod(int i)
        {
        modIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + modSlot[i].id);
        AnimIcon ani = (AnimIcon)modIconBack[i].GetComponent("AnimIcon");
            if ((modSlot[i].id < 300) || (modSlot[i].id >= 2000))
            {
                modIconBack[i].SetActive(false);
                ani.anim = 0;
            }
            else
            {
                modIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + modSlot[i].tier);
                if (modSlot[i].tier == 3)
                {
                    ani.anim = 1;
                }
                else
                {
                    ani.anim = 0;
                }
                modIconBack[i].SetActive(true);
            }
        
    }
    void RefreshSlotStorage(int i)
    { int trueI = i + ( curStoragePage*30);
        storageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + storage[trueI].id);
        AnimIcon ani = (AnimIcon)storageIconBack[i].GetComponent("AnimIcon");
        if ((storage[trueI].id < 300) || (storage[trueI].id >= 2000))
        {
            storageIconBack[i].SetActive(false);
            ani.anim = 0;
        }
        else
        {
            print("inviconback tier " + inventory[i].tier);
            storageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + storage[trueI].tier);
            
            if (storage[trueI].tier == 3)
            {
                ani.anim = 1;
            }
            else
            {
                ani.anim = 0;
            }
            storageIconBack[i].SetActive(true);
        }
        if (storage[trueI].q > 1){txtQStorage[i].text = string.Empty + storage[trueI].q;}
        else{txtQStorage[i].text = string.Empty;}
    }
    
    /// <summary>
    /// Redraws one inventory slot. A slot with quantity zero or less is replaced by an empty item,
    /// and its backing is hidden.
    /// </summary>
    void RefreshSlot(int i)
	{
		if (inventory[i].q > 0)
		{invIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventory[i].id);
			AnimIcon ani = (AnimIcon)invIconBack[i].GetComponent("AnimIcon");
			if ((inventory[i].id < 300) || (inventory[i].id >= 2000)){invIconBack[i].SetActive(false);ani.anim = 0;}
			else{
			invIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + inventory[i].tier);
			if (inventory[i].tier == 3){ani.anim = 1;}else{ani.anim =  0;}invIconBack[i].SetActive(true);}
			
			// Only slots 0–35 have a count label; higher slots, such as the droid slots 42–44,
			// have no txtQ entry.
			if (i < 36) { if (inventory[i].q > 1) { txtQ[i].text = string.Empty + inventory[i].q; } else { txtQ[i].text = string.Empty; } }
         
		}
		else { 
			inventory[i] = EmptyItem();
			invIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + inventory[i].id);
			invIconBack[i].SetActive(false);
		}
		if (i < 36)
		{
			if (inventory[i].q > 1) { txtQ[i].text = string.Empty + inventory[i].q; }
			else { txtQ[i].text = string.Empty; }
		}
	}
    void RefreshHoldingSlot()
    {
        // A held combat chip uses the "cc/cc" icon set and shows no backing or count. An id of
        // zero or less drops the chip and clears holdingCombatChip.
        if (holdingCombatChip)
        {
            if (holdingItem.id > 0)
            {
                holdingItemIcon.GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + holdingItem.id);
                holdingItemBack.SetActive(false);
                holdingItemTxt.text = string.Empty;
                holdingItemObj.SetActive(true);
            }
            else
            {
                holdingItemObj.SetActive(false);
                holdingCombatChip = false;
            }
        }
        else
        if (holdingItem.id != 0)
        {
            // A held item with a quantity of zero or less is reset to an empty item and hidden.
            if (holdingItem.q > 0)
            {
                holdingItemIcon.GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + holdingItem.id);
                AnimIcon ani = (AnimIcon)holdingItemBack.GetComponent("AnimIcon");
                if ((holdingItem.id < 300) || (holdingItem.id >= 2000))
                {
                    holdingItemBack.SetActive(false);
                    ani.anim = 0;
                }
                else
                {
                    holdingItemBack.GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + holdingItem.tier);
                    if (holdingItem.tier == 3)
                    {
                        ani.anim = 1;
                    }
                    else
                    {
                        ani.anim = 0;
                    }
                    holdingItemBack.SetActive(true);
                }
                if (holdingItem.q > 1) { holdingItemTxt.text = string.Empty + holdingItem.q; }
                else { holdingItemTxt.text = string.Empty; }
                holdingItemObj.SetActive(true);
            }
            else
            {
                holdingItem = EmptyItem();
                holdingItemObj.SetActive(false);
            }
        }
        else {
            holdingItemObj.SetActive(false);
        }
    }
     void RefreshSlotGather(int i)
    {
        gatherStorageIcon[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + gatherStorage[i].id);
        AnimIcon ani = (AnimIcon)gatherStorageIconBack[i].GetComponent("AnimIcon");
            if ((gatherStorage[i].id < 300) || (gatherStorage[i].id >= 2000))
            {
                gatherStorageIconBack[i].SetActive(false);
                ani.anim = 0;
            }
            else
            {
                gatherStorageIconBack[i].GetComponent<Renderer>().material = (Material)Resources.Load("iBack" + gatherStorage[i].tier);
                if (gatherStorage[i].tier == 3)
                {
                    ani.anim = 1;
                }
                else
                {
                    ani.anim = 0;
                }
                gatherStorageIconBack[i].SetActive(true);
            }
        
        if (gatherStorage[i].q > 1){txtQgatherStorage[i].text = string.Empty + gatherStorage[i].q;}
        else{txtQgatherStorage[i].text = string.Empty;}
    }
   
    /// <summary>
    /// Adds one unit of id to the nine gathering slots. The method has no yield, so a direct call
    /// runs it at once and returns null.
    /// </summary>
    public IEnumerator AddItemGather(int id)
    {
        Item item = new Item(id, 1, 0, 0, 0, new int[3], new int[3]);
        bool stacked = false;bool placed = false;
        // Only ids below 300 or from 2000 up can stack, and only onto a slot holding fewer than
        // 9999.
        if (id < 300 || id>=2000)
        {
            for (int i = 0; i < 9; i++)
            {
                if (gatherStorage[i].id == id && gatherStorage[i].q < 9999)
                {
                    gatherStorage[i].q += 1;
                    if (menuGather.activeSelf){RefreshSlotGather(i);}
                    placed = true;
                    stacked = true;
                    break;
                }
            }
        }
        // If the item did not stack, it goes into the first slot with id 0. If none is free, the
        // item is dropped without notice.
        if (!stacked)
        {
            for (int i = 0; i < 9; i++)
            {
                if (gatherStorage[i].id == 0)
                {
                    gatherStorage[i] = item;
                    if (menuGather.activeSelf){RefreshSlotGather(i);}
                    placed = true;
                    break;
                }
            }
        }
        // The whole panel is redrawn only while the gathering menu is open.
        if (menuGather.activeSelf){RefreshGatherStorage();}
        return null;
    }

    public void AddChip(PackageChip p)
    {
        bool added=false;
        // The chip goes into the first of the 38 entries that holds 0.
        for (int i = 0; i < 38; i++)
        {
            if(combatChips[i] == 0)
            {
                combatChips[i] = p.id;
                RefreshCombatBar();
                added = true;
                break;
            }

        }
        if(added)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickup"), Menuu.soundLevel/10);
            Vector3 vTxt = MenuScript.player.transform.position;
            // The pickup text appears one unit above the player, at z −3.2.
            GameObject go = (GameObject)Instantiate(Resources.Load("txtGet"), new Vector3(vTxt.x, vTxt.y + 1,-3.2f), Quaternion.identity);
            go.SendMessage("InitChip", GetChipName(p.id));
            // The server answers the pickup object directly; a client sends FinalReply to the
            // server by RPC. A failed add also gets a false reply.
            if (Network.isServer){p.obj.SendMessage("FinalReply", added);}
            else{p.obj.GetComponent<NetworkView>().RPC("FinalReply", RPCMode.Server, added);}
            UpdateHP();UpdateMana();

        }
        else if (Network.isServer){p.obj.SendMessage("FinalReply", false);}
        else{p.obj.GetComponent<NetworkView>().RPC("FinalReply", RPCMode.Server, false);}
    }
    
    /// <summary>
    /// Same placement as AddChip, but the reply always goes by SendMessage, and only when the chip
    /// was added.
    /// </summary>
    public void AddChip2(PackageChip p)
    {
        bool added=false;
        for (int i = 0; i < 38; i++)
        {
            if(combatChips[i] == 0)
            {
                combatChips[i] = p.id;
                RefreshCombatBar();
                added = true;
                break;
            }

        }
        if(added)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickup"), Menuu.soundLevel/10);
            Vector3 vTxt = MenuScript.player.transform.position;
            GameObject go = (GameObject)Instantiate(Resources.Load("txtGet"), new Vector3(vTxt.x, vTxt.y + 1,-3.2f), Quaternion.identity);
            go.SendMessage("InitChip", GetChipName(p.id));
            p.obj.SendMessage("FinalReply", added);
            UpdateHP();UpdateMana();

        }
    }

    /// <summary>
    /// Puts a package's item into inventory slots 0–35 and reports the result to package.obj. There
    /// is no yield, so a direct call, including the nested overflow call, runs at once.
    /// </summary>
    public IEnumerator AddItem(Package package)
    {
        bool stacked = false; bool placed = false; bool local = package.localItem;
        // A quantity of zero counts as one item.
        if (package.item.q == 0) { package.item.q = 1; }
        
        if (package.item.id < 300 || package.item.id >= 2000)
        {
            for (int i = 0; i < 36; i++)
            {
                // Stackable ids merge into the first matching slot below 9999. For example, 9990
                // plus 20 gives 10010, so the slot is capped at 9999 and a new package with 11
                // goes through AddItem again.
                if (inventory[i].id == package.item.id && inventory[i].q < 9999)
                {
                    inventory[i].q += package.item.q;
                    if (inventory[i].q > 9999)
                    {
                        Item newItem = new Item(package.item.id, inventory[i].q - 9999, 0, 0, 0, new int[3], new int[3]);
                        inventory[i].q = 9999;
                        // The nested call runs the whole method for the remainder, including its
                        // own pickup text and FinalReply to the same package.obj.
                        Package newPackage = new Package(newItem, package.obj, package.localItem); AddItem(newPackage);
                    }
                    RefreshSlot(i);
                    placed = true;
                    stacked = true;
                    break;
                }
            }
        }
        int firstSlot = 0;
        // Ids from 1000 to 1999 never stack, and new ones skip slots 0–5, landing in slot 6 or
        // later.
        if (package.item.id >= 1000 && package.item.id < 2000) { firstSlot = 6; }
        if (!stacked)
        {
            for (int i = firstSlot; i < 36; i++)
            {
                if (inventory[i].id == 0)
                {
                    inventory[i] = package.item;
                    RefreshSlot(i);
                    placed = true;
                    break;
                }
            }
        }
        if (placed)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/pickup"), Menuu.soundLevel / 10);
            Vector3 vTxt = MenuScript.player.transform.position;
            GameObject go = (GameObject)Instantiate(Resources.Load("txtGet"), new Vector3(vTxt.x, vTxt.y + 1, -3.2f), Quaternion.identity);
            Package1 p = new Package1(GetItemName(package.item.id), package.item.q);
            go.SendMessage("Init", p);
        }
        // A local item, or one picked up on the server, is answered directly; a client sends
        // FinalReply to the server by RPC.
        if (local)
        {package.obj.SendMessage("FinalReply", placed);
        }
        else if (Network.isServer) { package.obj.SendMessage("FinalReply", placed); }
        else {  package.obj.GetComponent<NetworkView>().RPC("FinalReply", RPCMode.Server, placed); }
        return null;
    }
}
