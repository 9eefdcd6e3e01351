/*
 * Handles clicks on item slots: picking a stack up into the hand (holdingItem), placing single
 * items, splitting and merging stacks, shift-click transfers between the inventory and the
 * storage, gather and craft areas, quest turn-in and applying mods to gear. Inventory slots 0–35
 * are general slots, 36–41 are gear slots and 42–44 take items with ids 1000–1999 that are counted
 * in droidCount. Placing gear in or taking it out of a slot above 35 changes GEARSTAT and
 * re-broadcasts equippedIDs through a buffered RPC. The shift-click coroutines share the
 * shiftclicking flag. Each change to an array is followed by the matching Refresh* call so the UI
 * matches the data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Drops one unit of the held stack into an inventory slot, after checking that the held id
    /// fits the slot's id range. On a slot above 35 it also equips the item by adding its stat
    /// bonus and broadcasting appearance.
    /// </summary>
    void PlaceOneItem(int slot)
    { //checks
        // Slot rules: 36 takes ids 300–599, 37 takes 600–699, 38 takes 700–799, 39 takes 800–899,
        // 40 and 41 take 900–999, 42–44 take 1000–1999. Slots 0–5 refuse ids 1000–1999. Slots 6–35
        // accept any id. A rejected placement changes nothing.
        if (((slot == 36) && (holdingItem.id < 300 || holdingItem.id > 599)) ||
            ((slot == 37) && (holdingItem.id < 600 || holdingItem.id > 699)) ||
            ((slot == 38) && (holdingItem.id < 700 || holdingItem.id > 799)) ||
            ((slot == 39) && (holdingItem.id < 800 || holdingItem.id > 899)) ||
            ((slot == 42) && (holdingItem.id < 1000 || holdingItem.id > 1999)) ||
            ((slot == 43) && (holdingItem.id < 1000 || holdingItem.id > 1999)) ||
            ((slot == 44) && (holdingItem.id < 1000 || holdingItem.id > 1999)) ||
            ((slot == 40) && (holdingItem.id < 900 || holdingItem.id > 999)) ||
            ((slot == 41) && (holdingItem.id < 900 || holdingItem.id > 999)) ||
            ((slot < 6) && (holdingItem.id >= 1000 && holdingItem.id < 2000)))
        {
            print("CANNOT PUT THAT THERE!");
        }
        else
        {
            print("PLACING ONE ITEM");
            // EmblemForging runs before the slot is touched, whenever emblemAgain is set.
            if (emblemAgain)
            {
                EmblemForging();
            }
            // A matching id adds one to the existing stack. Otherwise the slot is overwritten by a
            // fresh one-unit copy of the held item.
            if (inventory[slot].id == holdingItem.id)
            {
                inventory[slot].q += 1;
            }
            else
            {
                // The copy carries the held item's exp, tier, corruption and aspects, so the
                // placed unit keeps its level and mods.
                inventory[slot] = new Item(holdingItem.id, 1, holdingItem.exp, holdingItem.tier, holdingItem.corrupted, holdingItem.aspect, holdingItem.aspectLvl);
            }
            // One unit leaves the hand whichever branch ran above.
            holdingItem.q -= 1;
            print("holding Item " + holdingItem.id + " x" + holdingItem.q);
            RefreshSlot(slot);
            RefreshHoldingSlot();
            print("holding Item " + holdingItem.id + " x" + holdingItem.q);
            // Covers the gear slots 36–41 and the slots 42–44.
            if (slot > 35)
            { //if gear
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/bling"), Menuu.soundLevel / 10f);
                // Slots 36–41 map to equippedIDs 0–5. Slots 42–44 leave equippedIDs unchanged but
                // still receive the stat bonus below.
                if (slot == 36)
                {
                    equippedIDs[0] = inventory[slot].id;
                }
                else if (slot == 37)
                {
                    equippedIDs[1] = inventory[slot].id;
                }
                else if (slot == 38)
                {
                    equippedIDs[2] = inventory[slot].id;
                }
                else if (slot == 39)
                {
                    equippedIDs[3] = inventory[slot].id;
                }
                else if (slot == 40)
                {
                    equippedIDs[4] = inventory[slot].id;
                }
                else if (slot == 41)
                {
                    equippedIDs[5] = inventory[slot].id;
                }

                // For each of the six stats with a positive base value, the bonus is tier*3 +
                // base*itemLevel. For example, tier 2, base 4 and level 3 add 6 + 12 = 18 to that
                // GEARSTAT entry.
                int[] Bstats = GetGearBaseStats(inventory[slot].id);
                int iLevel = GetItemLevel(inventory[slot].exp);
                for (int j = 0; j < 6; j++)
                {
                    if (Bstats[j] > 0)
                    {
                        GEARSTAT[j] += (inventory[slot].tier * 3) + (Bstats[j] * iLevel);
                        txtPlayerStat[j].GetComponent<Animation>().Play();
                    }
                }
                RefreshStats();
                // Earlier buffered RPCs for the appearance view are removed first, so only this
                // latest "UA" call stays buffered for players who join later.
                Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
                MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10f);
            }
        }
    }
    /// <summary>
    /// Picks up a whole crafting slot into the hand and empties the slot. CraftCheck runs last, so
    /// it sees the slot as empty.
    /// </summary>
    void SelectItemCraft(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        craftValue = 0;
        holdingItem = craft[slot]; //HOLD ITEM
        craft[slot] = EmptyItem(); //EMPTY THIS SLOT
        RefreshSlotCraft(slot);
        RefreshHoldingSlot();
        CraftCheck();
    }

    /// <summary>
    /// Puts the chip id from combatChips into an empty held item and clears a chip slot. Nothing
    /// happens while exitingcombatmode is set.
    /// </summary>
    void SelectCombatChip(int slot)
    {
        if (!exitingcombatmode)
        {
            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
            holdingItem = EmptyItem();
            // The flag marks that the hand holds a chip id taken from combatChips, not an item
            // from an inventory array.
            holdingCombatChip = true;
            holdingItem.id = combatChips[slot]; //HOLD ITEM
            combatChips[slotID] = 0; //EMPTY THIS SLOT
            RefreshCombatChipMenu();
            RefreshHoldingSlot();
            UpdateHP();
            UpdateMana();
        }
    }

    /// <summary>
    /// Grants quest experience as falling orbs. The total is 100 + tier*250, broken greedily into
    /// orbs of 1000, 250, 60, 20, 15, 10, 5 and 1, with one orb spawned every 0.1 seconds.
    /// </summary>
    IEnumerator QuestEXP(int tier)
    {
        int EXP = 100 + (tier * 250);
        // The spawn point is taken once, 5 units to the player's right, so every orb of this
        // reward appears there even if the player moves.
        Vector3 pos = new Vector3(MenuScript.player.transform.position.x + 5, MenuScript.player.transform.position.y, 0);
        while (EXP > 0)
        {
            // Each test needs a strictly positive remainder. Tier 0 (100) traces as 60 → 40, 20 →
            // 20, 15 → 5, then five 1-orbs, because 20-20 and 5-5 are not above zero. That makes 8
            // orbs in total.
            if (EXP - 1000 > 0)
            {
                EXP -= 1000; Instantiate(Resources.Load("exp/exp7"), pos, Quaternion.identity);
            }
            else if (EXP - 250 > 0)
            {
                EXP -= 250; Instantiate(Resources.Load("exp/exp6"), pos, Quaternion.identity);
            }
            else if (EXP - 60 > 0)
            {
                EXP -= 60; Instantiate(Resources.Load("exp/exp5"), pos, Quaternion.identity);
            }
            else if (EXP - 20 > 0)
            {
                EXP -= 20; Instantiate(Resources.Load("exp/exp4"), pos, Quaternion.identity);
            }
            else if (EXP - 15 > 0)
            {
                EXP -= 15; Instantiate(Resources.Load("exp/exp3"), pos, Quaternion.identity);
            }
            else if (EXP - 10 > 0)
            {
                EXP -= 10; Instantiate(Resources.Load("exp/exp2"), pos, Quaternion.identity);
            }
            else if (EXP - 5 > 0)
            {
                EXP -= 5; Instantiate(Resources.Load("exp/exp1"), pos, Quaternion.identity);
            }
            else
            {
                EXP -= 1; Instantiate(Resources.Load("exp/exp0"), pos, Quaternion.identity);
            }
            // Spaces orbs 0.1 seconds apart. Tier 0 takes about 0.8 seconds.
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Returns false when either of the other two aspect slots of the gear in modSlot[0] already
    /// holds the held mod id. The same mod therefore cannot sit in two slots.
    /// </summary>
    bool CanAddMod(int a)
    {
        bool b = true;
        for (int i = 0; i < 3; i++)
        {
            if (i != a)
            {
                if (modSlot[0].aspect[i] == holdingItem.id)
                {
                    b = false;
                }
            }
        }
        return b;
    }
    /// <summary>
    /// Applies one held mod to aspect slot a of the gear in modSlot[0]. This raises that slot's
    /// level by one and uses up one held unit. Each rejection only prints a message.
    /// </summary>
    void AddMod(int a)
    {
        print("a: " + a + " aspectid: " + modSlot[0].aspect[a] + " aspectlvl " + modSlot[0].aspectLvl[a]);
        // Only ids 201–229 count as mods. Both bounds are exclusive.
        if (holdingItem.id > 200 && holdingItem.id < 230)
        {//acceptable aspect id range
            if (modSlot[0].id != 0)
            { //if gear
                // The check comes before the increment, so an aspect level tops out at 5.
                if (modSlot[0].aspectLvl[a] < 5)
                {
                    // An empty slot, or a slot already holding this mod, can be raised.
                    if (modSlot[0].aspect[a] == holdingItem.id || modSlot[0].aspect[a] == 0)
                    {
                        if (CanAddMod(a))
                        {
                            modSlot[0].aspectLvl[a] += 1;
                            modObj[a].GetComponent<Animation>().Play();
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/addmod"), Menuu.soundLevel / 10f);
                            modSlot[0].aspect[a] = holdingItem.id;
                            // Only the quantity drops here. The held item keeps its id even if the
                            // count reaches 0.
                            holdingItem.q -= 1;
                            RefreshHoldingSlot();
                            RefreshGearMods();
                        }
                    }
                    else if (modSlot[0].aspectLvl[a] == 0)
                    {
                        // Reached when slot a carries a different mod id. That id is replaced only
                        // while its level is still 0, and the level starts at 1.
                        if (CanAddMod(a))
                        {
                            modSlot[0].aspectLvl[a] += 1;
                            modObj[a].GetComponent<Animation>().Play();
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/addmod"), Menuu.soundLevel / 10f);
                            modSlot[0].aspect[a] = holdingItem.id;
                            holdingItem.q -= 1;
                            RefreshHoldingSlot();
                            RefreshGearMods();
                        }
                    }
                }
                else
                {
                    print("error. aspect level is 5 or more");
                }
            }
            else
            {
                print("error. nothing it mod slot");
            }
        }
        else
        {
            print("error. cannot place that item, id is out of range");
        }
    }

    /// <summary>
    /// Turns in a finished quest. It counts it, starts the EXP orb coroutine for the quest's tier,
    /// and puts the quest's reward slot into the hand.
    /// </summary>
    void SelectItemQuest(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/questC"), Menuu.soundLevel / 10f);
        questObj[slot].GetComponent<Animation>().Play();
        questsCompleted++;
        // The orb coroutine runs on its own across later frames. The rest of this method finishes
        // at once.
        StartCoroutine(QuestEXP(quest[slot].tier));
        holdingItem = inventoryQuest[slot];
        inventoryQuest[slot] = EmptyItem();
        // Type 0 marks the quest slot as cleared for RefreshQuests.
        quest[slot].type = 0;
        RefreshQuests();
        RefreshHoldingSlot();
    }

    /// <summary>
    /// Takes the item out of a mod-station slot into the hand.
    /// </summary>
    void SelectItemMod(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        holdingItem = modSlot[slot];
        modSlot[slot] = EmptyItem();
        modWires.gameObject.SendMessage("Animd2");
        // RefreshGearMods reads modSlot[0]. After slot 0 is emptied, the mod lines show "-".
        RefreshGearMods();
        RefreshSlotMod(slot);
        RefreshHoldingSlot();
    }
    /// <summary>
    /// Picks up a storage item from the visible page.
    /// </summary>
    void SelectItemStorage(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        // Storage is shown in pages of 30. For example, page 2, slot 4 maps to index 64.
        int trueI = slot + (curStoragePage * 30);
        holdingItem = storage[trueI]; //HOLD ITEM
        storage[trueI] = EmptyItem(); //EMPTY THIS SLOT
        RefreshSlotStorage(slot);
        RefreshHoldingSlot();
    }

    /// <summary>
    /// Picks up a whole gather-storage slot into the hand.
    /// </summary>
    void SelectItemGather(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        holdingItem = gatherStorage[slot]; //HOLD ITEM
        gatherStorage[slot] = EmptyItem(); //EMPTY THIS SLOT
        RefreshSlotGather(slot);
        RefreshHoldingSlot();
    }

    /// <summary>
    /// Moves a gather-storage item into inventory slots 0–35. Stackable ids merge into a fitting
    /// stack first; all other ids go to the first empty slot. With no room, nothing moves.
    /// </summary>
    IEnumerator ShiftClickGather(int slot)
    {//#gather#storage
        print("shift click craft");
        // The flag is raised and lowered before the coroutine's only yield. This keeps a second
        // shift-click from starting while a transfer is running.
        if (!shiftclicking)
        {
            shiftclicking = true;
            bool foundStack = false; int foundSlot = 0;
            int id = gatherStorage[slot].id;
            // Ids below 300 or from 2000 up are treated as stackable. Ids 300–1999, the gear and
            // slot-42–44 ranges, never stack.
            if (id < 300 || id >= 2000)
            {
                for (int i = 0; i < 36; i++)
                {
                    // Picks the first stack of the same id whose combined count stays at or below
                    // the 9999 cap.
                    if (inventory[i].id == id && inventory[i].q + gatherStorage[slot].q <= 9999)
                    {
                        foundStack = true; foundSlot = i;
                        break;
                    }
                }

                if (foundStack)
                {
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                    inventory[foundSlot].q += gatherStorage[slot].q;
                    gatherStorage[slot] = EmptyItem();
                    RefreshSlot(foundSlot);
                    RefreshSlotGather(slot);
                }
                else
                {
                    // With no stack that fits, the item goes whole into the first empty general
                    // slot.
                    for (int i = 0; i < 36; i++)
                    {
                        if (inventory[i].id == 0)
                        {
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                            inventory[i] = gatherStorage[slot];
                            gatherStorage[slot] = EmptyItem();
                            RefreshSlot(i);
                            RefreshSlotGather(slot);
                            break;
                        }
                    }
                }

            }
            else
            {
                // Non-stackable items always take a free slot of their own.
                for (int i = 0; i < 36; i++)
                {
                    if (inventory[i].id == 0)
                    {
                        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                        inventory[i] = gatherStorage[slot];
                        gatherStorage[slot] = EmptyItem();
                        RefreshSlot(i);
                        RefreshSlotGather(slot);
                        break;
                    }
                }
            }
            shiftclicking = false;
        }
        // All the work above happens before this yield, in the frame the coroutine is started.
        yield return null;
    }

    /// <summary>
    /// Same transfer as ShiftClickGather but from a crafting slot. CraftCheck reruns after each
    /// move because an ingredient has left the grid.
    /// </summary>
    IEnumerator ShiftClickCraft(int slot)
    {//#gather#storage
        print("shift click craft");
        if (!shiftclicking)
        {
            shiftclicking = true;
            bool foundStack = false; int foundSlot = 0;
            int id = craft[slot].id;
            if (id < 300 || id >= 2000)
            {
                for (int i = 0; i < 36; i++)
                {
                    if (inventory[i].id == id && inventory[i].q + craft[slot].q <= 9999)
                    {
                        foundStack = true; foundSlot = i;
                        break;
                    }
                }

                if (foundStack)
                {
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                    inventory[foundSlot].q += craft[slot].q;
                    craft[slot] = EmptyItem();
                    RefreshSlot(foundSlot);
                    RefreshSlotCraft(slot);
                    CraftCheck();
                }
                else
                {
                    for (int i = 0; i < 36; i++)
                    {
                        if (inventory[i].id == 0)
                        {
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                            inventory[i] = craft[slot];
                            craft[slot] = EmptyItem();
                            RefreshSlot(i);
                            RefreshSlotCraft(slot);
                            CraftCheck();
                            break;
                        }
                    }
                }

            }
            else
            {
                for (int i = 0; i < 36; i++)
                {
                    if (inventory[i].id == 0)
                    {
                        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                        inventory[i] = craft[slot];
                        craft[slot] = EmptyItem();
                        RefreshSlot(i);
                        RefreshSlotCraft(slot);
                        CraftCheck();
                        break;
                    }
                }
            }
            shiftclicking = false;
        }
        yield return null;
    }

    /// <summary>
    /// Moves an item from the current storage page into inventory slots 0–35. Stackables merge
    /// first, then fall back to an empty slot, as in ShiftClickGather.
    /// </summary>
    IEnumerator ShiftClickStorage(int slot)
    {
        if (!shiftclicking)
        {
            shiftclicking = true;
            // Same page mapping as SelectItemStorage: slot + page*30.
            int trueI = slot + (curStoragePage * 30);
            bool foundStack = false; int foundSlot = 0;
            int id = storage[trueI].id;
            if (id < 300 || id >= 2000)
            {
                for (int i = 0; i < 36; i++)
                {
                    if (inventory[i].id == id && inventory[i].q + storage[trueI].q <= 9999)
                    {
                        foundStack = true; foundSlot = i;
                        break;
                    }
                }

                if (foundStack)
                {
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                    inventory[foundSlot].q += storage[trueI].q;
                    storage[trueI] = EmptyItem();
                    RefreshSlot(foundSlot);
                    StartCoroutine(RefreshStoragePage(curStoragePage));
                }
                else
                {
                    for (int i = 0; i < 36; i++)
                    {
                        if (inventory[i].id == 0)
                        {
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                            inventory[i] = storage[trueI];
                            storage[trueI] = EmptyItem();
                            RefreshSlot(i);
                            StartCoroutine(RefreshStoragePage(curStoragePage));
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < 36; i++)
                {
                    if (inventory[i].id == 0)
                    {
                        // An item with an id of 1000 or more cannot land in slots 0–5 once
                        // droidCount is 3. Error(2) is shown instead.
                        if (storage[trueI].id >= 1000 && i < 6 && droidCount >= 3)
                        {
                            Error(2);
                        }
                        else
                        {
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                            inventory[i] = storage[trueI];
                            storage[trueI] = EmptyItem();
                            RefreshSlot(i);
                            StartCoroutine(RefreshStoragePage(curStoragePage));
                            // Items with ids 1000–1999 that land in slots 0–5 are added to
                            // droidCount, which the cap above checks.
                            if (inventory[i].id >= 1000 && inventory[i].id < 2000 && i < 6)
                            {
                                droidCount++; UpdateDroids();
                            }
                        }
                        // Only the first empty slot is tried. If the cap blocks it, the item stays
                        // in storage even if later slots are free.
                        break;
                    }
                }
            }
            shiftclicking = false;
        }
        yield return null;
    }

    /// <summary>
    /// Moves an inventory item into the current storage page, searching only that page's 30
    /// indices. Stackables merge first; other items take the first empty index on the page.
    /// </summary>
    IEnumerator ShiftClick(int slot)
    {
        if (!shiftclicking)
        {
            shiftclicking = true;
            int id = inventory[slot].id;
            bool foundStack = false; int foundSlot = 0;
            // Page 1, for example, covers storage indices 30–59.
            int pageStart = curStoragePage * 30;
            int limit = pageStart + 30;
            if (id < 300 || id >= 2000)
            {
                for (int i = pageStart; i < limit; i++)
                {
                    if (storage[i].id == id && storage[i].q + inventory[slot].q <= 9999)
                    {
                        foundStack = true; foundSlot = i;
                        break;
                    }
                }

                if (foundStack)
                {
                    GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                    storage[foundSlot].q += inventory[slot].q;
                    inventory[slot] = EmptyItem();
                    RefreshSlot(slot);
                    StartCoroutine(RefreshStoragePage(curStoragePage));
                }
                else
                {
                    for (int i = pageStart; i < limit; i++)
                    {
                        if (storage[i].id == 0)
                        {
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                            storage[i] = inventory[slot];
                            inventory[slot] = EmptyItem();
                            RefreshSlot(slot);
                            StartCoroutine(RefreshStoragePage(curStoragePage));
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = pageStart; i < limit; i++)
                {
                    if (storage[i].id == 0)
                    {
                        // Moving out of gear slots 36–41 unequips first. It clears the matching
                        // equippedIDs entry of slots 36–39, takes the stat bonus back off and resends the
                        // appearance before the item leaves the slot.
                        if (slot > 35)
                        {
                            if (slot == 36)
                            {
                                equippedIDs[0] = 0;
                            }
                            else if (slot == 37)
                            {
                                equippedIDs[1] = 0;
                            }
                            else if (slot == 38)
                            {
                                equippedIDs[2] = 0;
                            }
                            else if (slot == 39)
                            {
                                equippedIDs[3] = 0;
                            }

                            int[] Bstats = GetGearBaseStats(inventory[slot].id);
                            int iLevel = GetItemLevel(inventory[slot].exp);
                            for (int j = 0; j < 6; j++)
                            {
                                if (Bstats[j] > 0)
                                {
                                    GEARSTAT[j] -= (inventory[slot].tier * 3) + (Bstats[j] * iLevel);
                                    txtPlayerStat[j].GetComponent<Animation>().Play();
                                }
                            }
                            RefreshStats();
                            Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
                            MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
                            // The stat change can alter the maximum HP, energy and mana, so all
                            // three are recomputed.
                            UpdateHP(); UpdateEnergy(); UpdateMana();
                        }

                        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                        storage[i] = inventory[slot];
                        inventory[slot] = EmptyItem();
                        RefreshSlot(slot);
                        StartCoroutine(RefreshStoragePage(curStoragePage));
                        // Items with ids 1000–1999 leaving slots 42–44 lower droidCount.
                        if (storage[i].id >= 1000 && storage[i].id < 2000 && slot > 41)
                        {
                            droidCount--; UpdateDroids();
                        }
                        break;
                    }
                }
            }
            shiftclicking = false;
        }
        yield return null;
    }

    /// <summary>
    /// Moves an inventory item into crafting slots 0–2. It merges with a stack of the same id when
    /// the total stays within 9999, and otherwise uses the first empty slot. Which ids are accepted
    /// depends on craftType.
    /// </summary>
    IEnumerator ShiftClick2(int slot)
    {
        if (!shiftclicking)
        {
            shiftclicking = true;
            int id = inventory[slot].id;
            bool foundStack = false; int foundSlot = 0;
            // craftType 0 takes ids 101–199 and craftType 1 takes ids below 50. Other values of
            // craftType, or ids outside the range, move nothing.
            if (craftType == 0)
            {
                if (id < 200 && id > 100)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (craft[i].id == id && craft[i].q + inventory[slot].q <= 9999)
                        {
                            foundStack = true; foundSlot = i;
                            break;
                        }
                    }

                    if (foundStack)
                    {
                        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                        craft[foundSlot].q += inventory[slot].q;
                        inventory[slot] = EmptyItem();
                        RefreshSlot(slot);
                        RefreshSlotCraft(foundSlot);
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (craft[i].id == 0)
                            {
                                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                                craft[i] = inventory[slot];
                                inventory[slot] = EmptyItem();
                                RefreshSlot(slot);
                                RefreshSlotCraft(i);
                                break;
                            }
                        }
                    }
                }
            }
            else if (craftType == 1)
            {
                if (id < 50)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (craft[i].id == id && craft[i].q + inventory[slot].q <= 9999)
                        {
                            GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                            foundStack = true; foundSlot = i;
                            break;
                        }
                    }

                    if (foundStack)
                    {
                        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                        craft[foundSlot].q += inventory[slot].q;
                        inventory[slot] = EmptyItem();
                        RefreshSlot(slot);
                        RefreshSlotCraft(foundSlot);
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (craft[i].id == 0)
                            {
                                GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK3"), Menuu.soundLevel / 10f);
                                craft[i] = inventory[slot];
                                inventory[slot] = EmptyItem();
                                RefreshSlot(slot);
                                RefreshSlotCraft(i);
                                break;
                            }
                        }
                    }
                }
            }
            shiftclicking = false;
        }
        // CraftCheck runs even when the shiftclicking guard skipped the transfer.
        CraftCheck();
        yield return null;
    }

    /// <summary>
    /// Picks up a whole inventory slot into the hand. Slots above 35 also unequip: equippedIDs is
    /// cleared, the stat and aspect bonuses are taken back, and the appearance is broadcast.
    /// </summary>
    void SelectItem(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        holdingItem = inventory[slot]; //HOLD ITEM
        inventory[slot] = EmptyItem(); //EMPTY THIS SLOT
        RefreshSlot(slot);
        RefreshHoldingSlot();
        // Taking an item with an id of 1000–1999 out of slots 42–44 lowers droidCount and
        // deactivates the matching droid at index slot-42.
        if (holdingItem.id >= 1000 && holdingItem.id < 2000 && slot > 41 && slot < 45)
        {
            // DontRequireReceiver lets the message go out without an error if no script on that
            // object handles Deactivate.
            droidCount--; activated[slot - 42] = false; droid[(slot - 42)].SendMessage("Deactivate", SendMessageOptions.DontRequireReceiver); UpdateDroids();
        }
        if (slot > 35)
        { //if gear
            // The slot has already been emptied, so the entry takes the empty item's id.
            if (slot == 36)
            {
                equippedIDs[0] = inventory[slot].id;
            }
            else if (slot == 37)
            {
                equippedIDs[1] = inventory[slot].id;
            }
            else if (slot == 38)
            {
                equippedIDs[2] = inventory[slot].id;
            }
            else if (slot == 39)
            {
                equippedIDs[3] = inventory[slot].id;
            }

            // Reads holdingItem because the inventory slot no longer has the item. The base part
            // of the formula mirrors PlaceOneItem, with tier*3 + base*level subtracted.
            int[] Bstats = GetGearBaseStats(holdingItem.id);
            int iLevel = GetItemLevel(holdingItem.exp);
            for (int j = 0; j < 6; j++)
            {
                if (Bstats[j] > 0)
                {
                    GEARSTAT[j] -= (holdingItem.tier * 3) + (Bstats[j] * iLevel);
                    txtPlayerStat[j].GetComponent<Animation>().Play();
                }
                for (int i = 0; i < 3; i++)
                {
                    // An aspect id minus 200 selects the stat: 201 maps to stat 0 and 206 to stat
                    // 5. For example, aspect 203 at level 2 subtracts 2 from GEARSTAT[2]. Ids
                    // 207–229 and empty aspects match no stat here.
                    if (holdingItem.aspect[i] - 200 == j + 1)
                    {
                        GEARSTAT[j] -= holdingItem.aspectLvl[i];
                        txtPlayerStat[j].GetComponent<Animation>().Play();
                    }
                }
            }
            RefreshStats();
            Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
            MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
            RefreshMODS();
            UpdateHP(); UpdateEnergy(); UpdateMana();
        }
    }

    /// <summary>
    /// Splits a crafting stack: the slot keeps the rounded-down half and the hand takes the rest.
    /// Stacks of 0 or 1 are left alone, though the click sound still plays.
    /// </summary>
    void SplitItemCraft(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10f);
        if (craft[slot].q > 1)
        {
            int origNum = craft[slot].q;
            craft[slot].q = craft[slot].q / 2;
            // Integer division rounds the slot's share down. For example, a stack of 7 leaves 3 in
            // the slot and puts 4 in the hand.
            int heldQ = origNum - craft[slot].q;
            print(heldQ + " minus " + craft[slot].q);
            holdingItem = new Item(craft[slot].id, heldQ, craft[slot].exp, craft[slot].tier, craft[slot].corrupted, craft[slot].aspect, craft[slot].aspectLvl); //HOLD ITEM
            RefreshSlotCraft(slot);
            RefreshHoldingSlot();
            CraftCheck();
        }
    }

    /// <summary>
    /// Splits a storage stack on the current page the same way: the slot keeps q/2 and the hand
    /// takes q - q/2.
    /// </summary>
    void SplitItemStorage(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10f);
        int trueI = slot + (30 * curStoragePage);
        if (storage[trueI].q > 1)
        {
            int origNum = storage[trueI].q;
            storage[trueI].q = storage[trueI].q / 2;
            int heldQ = origNum - storage[trueI].q;
            print(heldQ + " minus " + storage[trueI].q);
            holdingItem = new Item(storage[trueI].id, heldQ, storage[trueI].exp, storage[trueI].tier, storage[trueI].corrupted, storage[trueI].aspect, storage[trueI].aspectLvl); //HOLD ITEM
            RefreshSlotStorage(slot);
            RefreshHoldingSlot();
        }
    }
    /// <summary>
    /// Splits an inventory stack the same way. For example, a stack of 10 leaves 5 and 5, and a
    /// stack of 1 is not split.
    /// </summary>
    void SplitItem(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK2"), Menuu.soundLevel / 10f);
        if (inventory[slot].q > 1)
        {
            int origNum = inventory[slot].q;
            inventory[slot].q = inventory[slot].q / 2;
            int heldQ = origNum - inventory[slot].q;
            print(heldQ + " minus " + inventory[slot].q);
            holdingItem = new Item(inventory[slot].id, heldQ, inventory[slot].exp, inventory[slot].tier, inventory[slot].corrupted, inventory[slot].aspect, inventory[slot].aspectLvl); //HOLD ITEM
            RefreshSlot(slot);
            RefreshHoldingSlot();
        }
    }

    /// <summary>
    /// Adds the whole held count to a crafting slot without comparing ids. Anything above 9999 goes
    /// back to the hand.
    /// </summary>
    void CombineItemCraft(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        craft[slot].q += holdingItem.q; //PUT BACK HOLD
        holdingItem.q = 0;
        // For example, 9000 in the slot plus 1500 held gives 10500. The slot is capped at 9999 and
        // 501 returns to the hand.
        if (craft[slot].q > 9999)
        {
            int amountRem = craft[slot].q - 9999;
            craft[slot].q = 9999;
            holdingItem.q = amountRem;
        }
        RefreshSlotCraft(slot);
        RefreshHoldingSlot();
        CraftCheck();
    }

    /// <summary>
    /// Adds the held count to a storage slot on the current page, with the same 9999 cap and
    /// overflow back to the hand as CombineItemCraft.
    /// </summary>
    void CombineItemStorage(int slot)
    {
        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/CLICK1"), Menuu.soundLevel / 10f);
        int trueI = slot + (curStoragePage * 30);
        storage[trueI].q += holdingItem.q; //PUT BACK HOLD
        holdingItem.q = 0;                 //ERASE
        if (storage[trueI].q > 9999)
        {
            int amountRem = storage[trueI].q - 9999;
            storage[trueI].q = 9999;
            holdingItem.q = amountRem;
        }
        RefreshSlotStorage(slot);
        RefreshHoldingSlot();
    }

    /// <summary>
    /// Redraws the three mod lines of the gear in modSlot[0].
    /// </summary>
    void RefreshGearMods()
    {
        int id = modSlot[0].id;
        for (int i = 0; i < 3; i++)
        {
            // With no gear in modSlot[0], every line shows a gray "-".
            if (id > 0)
            {
                // A line counts as filled only when it has both an aspect id and a positive level.
                // Otherwise it invites a mod with "Place Mod".
                if (modSlot[0].aspect[i] > 0 && modSlot[0].aspectLvl[i] > 0)
                {
                    modObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + modSlot[0].aspect[i]);
                    txtMods[i].text = (GetItemName(modSlot[0].aspect[i]) + " " + modSlot[0].aspectLvl[i]);
                    txtMods[i].color = Color.yellow;
                }
                else
                {
                    modObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i0");
                    txtMods[i].text = "Place Mod";
                    txtMods[i].color = Color.white;
                }
            }
            else
            {
                modObj[i].GetComponent<Renderer>().material = (Material)Resources.Load("i/i0");
                txtMods[i].text = "-";
                txtMods[i].color = Color.gray;
            }
            // Entries 3–5 of txtMods copy the text of entries 0–2 but keep their own color.
            txtMods[i + 3].text = txtMods[i].text;
        }
    }
}
