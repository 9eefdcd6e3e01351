/*
 * Handles the player's mode changes (talking and combat), recomputes and draws the HP, energy and
 * mana bars, resolves allegiance-quest victories sent as RPCs, and runs pause, quit and save. The
 * mode changes share the talking, exitTalking, combatMode, combatSwitching and exitingcombatmode
 * flags. Entering plays the black-bar and inventory-bar clips forward; exiting plays them backward
 * from their last frame. Each combat change clears the appearance view's buffered RPCs before
 * sending a new buffered "UA". Quitting blanks the camera, waits three frames, then saves and
 * disconnects.
 */
using UnityEngine;
using System.Collections;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Plays the talking menu clip forward, shows the menu for ten seconds, then hides it, without
	/// touching the black bars, cursor or the talking flag.
	/// </summary>
	private IEnumerator EnterTalking2()
	{
		
		// The speed is reset to 1 because ExitTalking leaves this clip at -1, and Play would
		// otherwise run it backward.
		menuTalking.GetComponent<Animation>()["talkingMenu"].speed = 1;
		menuTalking.GetComponent<Animation>().Play();
		
		
		menuTalking.SetActive(true);

		yield return new WaitForSeconds(10);
		
		menuTalking.SetActive(false);
		
		
	}
	
	private IEnumerator EnterTalking()
	{
		// A held item with a nonzero id is dropped before the conversation starts.
		if (holdingItem.id != 0){
			DropItem();
		}
		
		
		
		// The bars are activated before their clips play; ExitTalking deactivates them again at
		// its end.
		blackBar[0].SetActive(true);
		blackBar[1].SetActive(true);
		
		// The exit routines leave these clip speeds at -1 or -2, so they are forced back to 1 here
		// to make Play run forward.
		inventoryBar.GetComponent<Animation>()["actionbr"].speed = 1;
		blackBar[0].GetComponent<Animation>()["black1"].speed = 1;
		blackBar[1].GetComponent<Animation>()["black2"].speed = 1;
		menuTalking.GetComponent<Animation>()["talkingMenu"].speed = 1;
		
		blackBar[0].GetComponent<Animation>().Play();
		blackBar[1].GetComponent<Animation>().Play();
		menuTalking.GetComponent<Animation>().Play();
		
		
		// Entering a mode zooms with 0 and every animated exit zooms with 1, so the two calls are
		// kept paired.
		StartCoroutine(CameraZoom(0));
		
		
		menuTalking.SetActive(true);

		
		Cursor.visible = true;
		
		inventoryBar.GetComponent<Animation>().Play();
		
		
		// Set last; EnterCombatMode reads this flag to leave talking first.
		talking = true;
		
		
		// Everything above runs in the same frame StartCoroutine is called; the single yield only
		// makes this a coroutine.
		yield return null;
	}
	
	/// <summary>
	/// The exitTalking guard makes a second call during the 0.35 s teardown end at once, so exits
	/// never overlap.
	/// </summary>
	private IEnumerator ExitTalking()
	{
		if (!exitTalking){
			exitTalking = true;
			
			// "CM" is sent with 1 on every exit path and with 2 when entering combat.
			MenuScript.player.SendMessage("CM", 1);
			
			// Reverse playback needs both a negative speed and time set to the clip length, so the
			// clip runs from its last frame back to the start; left at time 0 a negative-speed
			// clip has nothing to play.
			blackBar[0].GetComponent<Animation>()["black1"].speed = -1;
			blackBar[0].GetComponent<Animation>()["black1"].time = blackBar[0].GetComponent<Animation>()["black1"].length;
			blackBar[1].GetComponent<Animation>()["black2"].speed = -1;
			blackBar[1].GetComponent<Animation>()["black2"].time = blackBar[1].GetComponent<Animation>()["black2"].length;
			menuTalking.GetComponent<Animation>()["talkingMenu"].speed = -1;
			menuTalking.GetComponent<Animation>()["talkingMenu"].time = menuTalking.GetComponent<Animation>()["talkingMenu"].length;
			
			inventoryBar.GetComponent<Animation>()["actionbr"].speed = -1;
			inventoryBar.GetComponent<Animation>()["actionbr"].time = inventoryBar.GetComponent<Animation>()["actionbr"].length;
			
			blackBar[0].GetComponent<Animation>().Play();
			blackBar[1].GetComponent<Animation>().Play();
			menuTalking.GetComponent<Animation>().Play();
			
			// The bars start reversing 0.2 s before the camera zooms back and the inventory bar
			// reverses.
			yield return new WaitForSeconds(0.2f);
			
			StartCoroutine(CameraZoom(1));
			
			Cursor.visible = true;
			
			inventoryBar.GetComponent<Animation>().Play();

			yield return new WaitForSeconds(0.15f);
			
			// At 0.35 s after the start the objects are hidden and both flags cleared.
			blackBar[0].SetActive(false);
			blackBar[1].SetActive(false);
			menuTalking.SetActive(false);

			talking = false;
			// Cleared last so another exit can only start after teardown has finished.
			exitTalking = false;
		
		}
	}
	
	/// <summary>
	/// Leaves build mode, rewinds the combat chips and starts leaving talking, then rolls the bars
	/// in. After 0.2 s it sets combatMode, hides the cursor and shows the combat UI; after another
	/// 0.15 s it clears combatSwitching.
	/// </summary>
	private IEnumerator EnterCombatMode()
	{
		if (buildMode){
			ExitBuildMode();
		}
		// Assumes combatChipObj holds at least six entries.
		for (int i = 0; i < 6; i++){
			combatChipObj[i].GetComponent<Animation>().Rewind();
		}
		if (talking){
			// StartCoroutine runs ExitTalking up to its first wait before returning, so its
			// reversed bar settings are overwritten by the forward settings below; the rest of it
			// then runs alongside this coroutine.
			StartCoroutine(ExitTalking());
		}
		
		MenuScript.player.SendMessage("CM", 2);
		
		// The volume scale passed to PlayOneShot is soundLevel divided by ten.
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat"), Menuu.soundLevel/10);
		
        blackBar[0].SetActive(true);
		blackBar[1].SetActive(true);
		
		inventoryBar.GetComponent<Animation>()["actionbr"].speed = 1;
		blackBar[0].GetComponent<Animation>()["black1"].speed = 1;
		blackBar[1].GetComponent<Animation>()["black2"].speed = 1;
		
		blackBar[0].GetComponent<Animation>().Play();
		blackBar[1].GetComponent<Animation>().Play();
		
		yield return new WaitForSeconds(0.2f);
		
		combatMode = true;
		
        StartCoroutine(CameraZoom(0));
		
		Cursor.visible = false;
		
		inventoryBar.GetComponent<Animation>().Play();
		actionCursor.SetActive(true);
		skillBar.SetActive(true);
        // Buffered RPCs for the appearance view are removed first so the buffer keeps only the
        // newest "UA" call, and players joining later get the current state rather than every past
        // change.
        Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
        // The second argument is 1 here and 0 on every exit path.
        MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 1, dead);
		
		yield return new WaitForSeconds(0.15f);
		
        combatSwitching = false;
	}
	
    /// <summary>
    /// Advances the quest from step 4 to 5 only for allegiance 3; because the step changes,
    /// repeated calls level up once.
    /// </summary>
    public void GD() {
        if (Menuu.curAllegiance ==3 && allegianceQuest==4){
           LevelUpAllegiance();
        allegianceQuest = 5;
        }
    }
	
	
	/// <summary>
	/// Public entry point that starts the private animated combat exit.
	/// </summary>
	public void ExitCM()
	{
		StartCoroutine(ExitCombatMode());
		
		
	}
	
	/// <summary>
	/// Exits combat at once with no bar animation, camera zoom or inventory-bar change, so whatever
	/// the bars show is left as is.
	/// </summary>
	public void ExitCM2()
	{
		

		
		MenuScript.player.SendMessage("CM", 1);
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat2"), Menuu.soundLevel/10);
		
		
		combatMode = false;

		Cursor.visible = true;
		
		actionCursor.SetActive(false);
		skillBar.SetActive(false);
        Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
        MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
		
        combatSwitching = false;

		
	}
	/// <summary>
	/// Exits combat with no waits: the bars are started in reverse and deactivated within the same
	/// call.
	/// </summary>
	public void ExitCM3() {
        MenuScript.player.SendMessage("CM", 1);

        GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat2"), Menuu.soundLevel / 10);

        blackBar[0].GetComponent<Animation>()["black1"].speed = -1;
        blackBar[0].GetComponent<Animation>()["black1"].time = blackBar[0].GetComponent<Animation>()["black1"].length;
        blackBar[1].GetComponent<Animation>()["black2"].speed = -1;
        blackBar[1].GetComponent<Animation>()["black2"].time = blackBar[1].GetComponent<Animation>()["black2"].length;

        inventoryBar.GetComponent<Animation>()["actionbr"].speed = -1;
        inventoryBar.GetComponent<Animation>()["actionbr"].time = inventoryBar.GetComponent<Animation>()["actionbr"].length;

        blackBar[0].GetComponent<Animation>().Play();
        blackBar[1].GetComponent<Animation>().Play();
        combatMode = false;

        StartCoroutine(CameraZoom(1));

        Cursor.visible = true;

        actionCursor.SetActive(false);
        skillBar.SetActive(false);

        inventoryBar.GetComponent<Animation>().Play();
        print("exited combat mode");
        Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
        MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
        blackBar[0].SetActive(false);
        blackBar[1].SetActive(false);

        combatSwitching = false;
    }
	
	/// <summary>
	/// Plays the clips at -2 (twice the talking exit's rate). At 0.1 s combat state and UI are
	/// cleared and appearance is rebroadcast; at 0.25 s the bars are hidden and combatSwitching
	/// cleared. exitingcombatmode stays true until 0.35 s.
	/// </summary>
	private IEnumerator ExitCombatMode()
	{
		
		exitingcombatmode = true;
		MenuScript.player.SendMessage("CM", 1);
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/combat2"), Menuu.soundLevel/10);
		
		blackBar[0].GetComponent<Animation>()["black1"].speed = -2;
		blackBar[0].GetComponent<Animation>()["black1"].time = blackBar[0].GetComponent<Animation>()["black1"].length;
		blackBar[1].GetComponent<Animation>()["black2"].speed = -2;
		blackBar[1].GetComponent<Animation>()["black2"].time = blackBar[1].GetComponent<Animation>()["black2"].length;

		inventoryBar.GetComponent<Animation>()["actionbr"].speed = -2;
		inventoryBar.GetComponent<Animation>()["actionbr"].time = inventoryBar.GetComponent<Animation>()["actionbr"].length;
		
		blackBar[0].GetComponent<Animation>().Play();
		blackBar[1].GetComponent<Animation>().Play();

		
		yield return new WaitForSeconds(0.1f);

		combatMode = false;
		
		StartCoroutine(CameraZoom(1));
		
		Cursor.visible = true;
		
		actionCursor.SetActive(false);
		skillBar.SetActive(false);
		
		inventoryBar.GetComponent<Animation>().Play();

        Network.RemoveRPCs(MenuScript.playerAppearance.GetComponent<NetworkView>().viewID);
        MenuScript.playerAppearance.GetComponent<NetworkView>().RPC("UA", RPCMode.AllBuffered, equippedIDs, 0, dead);
			
		yield return new WaitForSeconds(0.15f);
		blackBar[0].SetActive(false);
		blackBar[1].SetActive(false);
		
		
		combatSwitching = false;
		
		yield return new WaitForSeconds(0.1f);
		
		exitingcombatmode = false;
	}
	
	void UpdateMaxHP()
	{
	}
	
	/// <summary>
	/// maxhp is 3 + level/2 + stat 0/4 in integer division; level 21 with stat 10 gives 3+10+2 =
	/// 15. The cap is 100, or 125 with augment 1, and augment 17 caps both maxhp and hp at 50.
	/// </summary>
	public void UpdateHP()
	{
		int FortPoint = GetFinalStat(0);
		
		
		int FortPointBoost = FortPoint / 4;
		maxhp = 3 + playerLevel/2 + FortPointBoost;
		// With augment 1 a maxhp from 101 to 125 is kept unchanged.
		if (maxhp > 100){
			if (Menuu.curAugment == 1){
				if (maxhp > 125){
					maxhp = 125;
				}
			}
			else {
				maxhp = 100;
			}
		}
		
		
		if (Menuu.curAugment ==17){
			if (maxhp > 50){
				maxhp = 50;
			}
			if (hp > 50){
				hp = 50;
			}
		}
		
		// hp is capped like maxhp but not lowered to maxhp, so the text can show hp above maxhp.
		if (hp > 100){
			if (Menuu.curAugment == 1){
				if (hp > 125){
					hp = 125;
				}
			}
			else {
				hp = 100;
			}
		}
		
		// The copy limits only the bar width to maxhp.
		int hptemp = hp;
		if (hp> maxhp){
			hptemp = maxhp;
		}
		
		// Each point is 0.01 of scale, so 100 HP fills scale 1; the background adds 0.015 to show
		// a sliver past the fill.
		barHP.transform.localScale = new Vector3 (hptemp* 0.01f, barHP.transform.localScale.y, barHP.transform.localScale.z);
		barHPback.transform.localScale = new Vector3(maxhp* 0.01f + 0.015f, barHPback.transform.localScale.y, barHPback.transform.localScale.z);
		
		// hp 12 with maxhp 15 renders as "12/15"; the second label copies the first.
		txtHP[0].text = string.Empty+hp+"/"+maxhp;
		txtHP[1].text = txtHP[0].text;
		
		
		
	}
	
	/// <summary>
	/// Acts only for allegiance 2 at step 9. The step moves to 10 first, so repeat calls do
	/// nothing; storyline 3 is saved under the current character and an "i3" object spawns at the
	/// player.
	/// </summary>
	[RPC]
	void dVictCreator()
	{
		print(Menuu.curAllegiance+" dVict "+allegianceQuest);
		if (Menuu.curAllegiance == 2 && allegianceQuest == 9){
			allegianceQuest = 10;
			LevelUpAllegiance();
			
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 3);
			
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
			
			// The victory handlers differ in their guard, storyline value and the first entry of
			// this array passed to InitL.
			int[] st = new int[11] {2604, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
			GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
			it.SendMessage("InitL", st);
		}
		
	}
	
	/// <summary>
	/// Same as dVictCreator apart from the array's first entry.
	/// </summary>
	[RPC]
	void dVictMFaust()
	{
		
		print(Menuu.curAllegiance+" dVict "+allegianceQuest);
		if (Menuu.curAllegiance == 2 && allegianceQuest == 9){
			allegianceQuest = 10;
			LevelUpAllegiance();
			
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 3);
			
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
			
			int[] st = new int[11] {2603, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
			GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
			it.SendMessage("InitL", st);
		}
		
	}
	
	[RPC]
	void dVictScience()
	{
		// The check runs 3 s later, so the state at that moment decides the outcome.
		StartCoroutine(dVictScience2());
	}
	
	private IEnumerator dVictScience2()
	{
		yield return new WaitForSeconds(3.0f);
		if (Menuu.curAllegiance == 2 && allegianceQuest == 9){
			allegianceQuest = 10;
			LevelUpAllegiance();
			
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 3);
			
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
			
			int[] st = new int[11] {2605, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
			GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
			it.SendMessage("InitL", st);
		}
	}
	
	[RPC]
	void dVictEnigma()
	{
		StartCoroutine(dVictEnigma2());
	}
	
	/// <summary>
	/// Same pattern for allegiance 3, saving storyline 4.
	/// </summary>
	private IEnumerator dVictEnigma2()
	{
		yield return new WaitForSeconds(3.0f);
		if (Menuu.curAllegiance == 3 && allegianceQuest == 9){
			allegianceQuest = 10;
			LevelUpAllegiance();
			
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 4);
			
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
			
			int[] st = new int[11] {2610, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
			GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
			it.SendMessage("InitL", st);
		}
	}
	
	/// <summary>
	/// For allegiance 0 at step 9, both branches complete the quest; choice only picks the array's
	/// first entry.
	/// </summary>
	[RPC]
	void dVict()
	{
		print(Menuu.curAllegiance+" dVict "+allegianceQuest);
		if (Menuu.curAllegiance == 0 && allegianceQuest == 9){
			
			
			if (choice == 1){
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 1);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2600, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			else
			{
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 1);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2601, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			
			
		}
	}
	
	/// <summary>
	/// Completes the allegiance 0 quest and also unlocks arena 0 the first time, so the glitter
	/// sound can play twice.
	/// </summary>
	[RPC]
	void dVict1()
	{
		print(Menuu.curAllegiance+" dVict "+allegianceQuest);
		if (Menuu.curAllegiance == 0 && allegianceQuest == 9){
			
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
			int[] st = new int[11] {2602, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
			GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
			it.SendMessage("InitL", st);
			allegianceQuest = 10;
			LevelUpAllegiance();
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 1);
			
			if (arenaUnlocked[0] == 0){
				Instantiate(Resources.Load("txtF"),  MenuScript.player.transform.position, Quaternion.identity);
				// Saved under "arena0" without the character prefix, unlike the storyline key.
				PreviewLabs.PlayerPrefs.SetInt("arena0", 1);
				arenaUnlocked[0] = 1;
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
			}
			
		}
	}
	
	/// <summary>
	/// Marks Roland defeated whatever the choice. It completes only on choice 2, or on choice 3
	/// once Effie is down; otherwise the step stays 9. Choice 3, Roland first: nothing happens
	/// until dVictEffie sees rolandDead and completes.
	/// </summary>
	[RPC]
	void dVictRoland()
	{
		if (Menuu.curAllegiance == 1 && allegianceQuest == 9){
			rolandDead = true;
			
			
			
			if (choice == 2){
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 2);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2607, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			else if (choice == 3 && effieDead){
				if (arenaUnlocked[1] == 0){
					Instantiate(Resources.Load("txtF"),  MenuScript.player.transform.position, Quaternion.identity);
					PreviewLabs.PlayerPrefs.SetInt("arena1", 1);
					arenaUnlocked[1] = 1;
					GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				}
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 2);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2608, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			
		}
	}
	
	/// <summary>
	/// Mirror of dVictRoland: choice 1 completes alone, and choice 3 needs Roland already defeated.
	/// </summary>
	[RPC]
	void dVictEffie()
	{
		if (Menuu.curAllegiance == 1 && allegianceQuest == 9){
			effieDead = true;
			
			
			
			if (choice == 1){
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 2);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2606, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			else if (choice == 3 && rolandDead){
				if (arenaUnlocked[1] == 0){
					Instantiate(Resources.Load("txtF"),  MenuScript.player.transform.position, Quaternion.identity);
					PreviewLabs.PlayerPrefs.SetInt("arena1", 1);
					arenaUnlocked[1] = 1;
					GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				}
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 2);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2608, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			
			
		}
	}
	
	[RPC]
	void dVict4()
	{
		// Only choices 1 and 3 complete the quest; any other choice leaves step 9.
		if (Menuu.curAllegiance == 3 && allegianceQuest == 9){
			
			if (choice == 1){
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 4);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2609, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			else if (choice == 3){
				allegianceQuest = 10;
				LevelUpAllegiance();
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"storyline", 4);
				GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10);
				int[] st = new int[11] {2611, 1, 0, 0, 0, 0, 0, 0, 0,0,0};
				GameObject it = (GameObject)Instantiate(Resources.Load("i3"),  MenuScript.player.transform.position, Quaternion.identity);
				it.SendMessage("InitL", st);
			}
			
			
		}
	}
	
	/// <summary>
	/// Uses the larger of stats 2 and 3; level 10 with stats 4 and 7 gives 5+10+7 = 22. maxenergy
	/// caps at 100 with no augment exception, and energy is clamped to 0..maxenergy.
	/// </summary>
	public void UpdateEnergy()
	{
		int EnergyPoint = GetFinalStat(2);
		
		if (EnergyPoint < GetFinalStat(3))
		{
			EnergyPoint = GetFinalStat(3);
		}
		maxenergy = 5 + playerLevel +EnergyPoint;
		
		if (maxenergy > 100){
			maxenergy = 100;
		}
		if (energy > 100){
			energy = 100;
		}
		
		if (energy < 0){
			energy = 0;
		}
		
		if (energy > maxenergy){
			energy = maxenergy;
		}

        barEnergy.transform.localScale = new Vector3(energy * 0.01f, barEnergy.transform.localScale.y, barHP.transform.localScale.z);
		barEnergyback.transform.localScale = new Vector3(maxenergy* 0.01f + 0.015f, barEnergyback.transform.localScale.y, barHPback.transform.localScale.z);
		
		txtEnergy[0].text = string.Empty+energy+"/"+maxenergy;
		txtEnergy[1].text = txtEnergy[0].text;
		
		
		
	}
	
	/// <summary>
	/// Uses the larger of stats 4 and 5 in 3 + level + stat. The cap is 100, or 125 with augment 4,
	/// and mana is clamped to 0..maxmana.
	/// </summary>
	public void UpdateMana()
	{
		int ManaPoint = GetFinalStat(4);
		
		if (ManaPoint < GetFinalStat(5))
		{
			ManaPoint = GetFinalStat(5);
		}
		maxmana = 3 + playerLevel + ManaPoint;
		if (maxmana > 100){
			
			if (Menuu.curAugment == 4){
				if (maxmana > 125){
					maxmana = 125;
				}
			}
			else
			{
				maxmana = 100;
			}
		}
		
		if (mana > 100){
			if (Menuu.curAugment == 4){
				if (mana > 125){
					mana = 125;
				}
			}
			else
			{
				mana = 100;
			}
			
			
		}
		else if (mana < 0){
			mana = 0;
		}
		
		if (mana> maxmana){
			mana = maxmana;
		}
		
		// Applied after the clamps so augment 7 overrides them and zeroes both values.
		if (Menuu.curAugment == 7){
			mana = 0;
			maxmana = 0;
		}
		
		barMana.transform.localScale = new Vector3(mana* 0.01f, barMana.transform.localScale.y, barHP.transform.localScale.z);
		barManaback.transform.localScale = new Vector3(maxmana* 0.01f + 0.015f, barManaback.transform.localScale.y, barHPback.transform.localScale.z);
		
		txtMana[0].text = string.Empty+mana+"/"+maxmana;
		txtMana[1].text = txtMana[0].text;
		
		
		
	}
	
	void Quit()
	{
		// Marks the quit as deliberate, then starts the delayed teardown.
		onPurpose = true;
		StartCoroutine(Quit2());
	}
	
	private IEnumerator Quit2()
	{
		// A culling mask of 0 renders no layers; the three end-of-frame waits let blank frames
		// show before saving begins.
		Camera.main.cullingMask = 0;
		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		Quit3();
	}
	
	void Quit3()
	{
		print ("Quit3()");
		
		// Volumes are stored as whole numbers, dropping any fraction.
		int iMusicLevel = (int)Menuu.musicLevel;
		int iSoundLevel = (int)Menuu.soundLevel;
		PreviewLabs.PlayerPrefs.SetInt("musicLevel", iMusicLevel);	
		PreviewLabs.PlayerPrefs.SetInt("soundLevel", iSoundLevel);	
		
		// PauseMenu sets timeScale to 0 in single player, so it is restored before leaving.
		Time.timeScale = 1;
		// A dead character is saved and then erased.
		if (dead){
			SaveGame(1);
			EraseCharacter(Menuu.curChar);
		}
		else{
			for (int i = 0; i < 6; i++){
				GEARSTAT[i] = 0;
			}			
			// Both branches call SaveGame(1); inside an instance hp and mana are stored separately
			// as well.
			if (!inInstance){
				SaveGame(1);				
			}
			else{
				SaveGame(1);
				
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"hp", hp);
				PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"mana", mana);
				
			}
		}
		
		// Guards against the player already being gone before Network.Destroy.
		if (MenuScript.player){
			Network.Destroy(MenuScript.player);
		}
		pausing = false;
		Network.Disconnect();
		
	}

	
	public void Flush()
	{
		
		// The flag is set and cleared around a single Flush call.
		if (!flushing){
			print ("FLUSHING");
			flushing = true;
			PreviewLabs.PlayerPrefs.Flush();
			flushing = false;
		}
		

	}
	
	void WipeInventory()
	{
		print ("WipeInventory()");
		for (int i = 0; i < 45; i++){
				
			// Each of the 45 slots is replaced by an empty item and its saved id set to 0.
			inventory[i] = new Item(0, 0, 0, 0, 0, new int[3], new int[3]);
			// string.Empty forces string joining; if curChar is numeric, character 1 slot 5 gives
			// "15id" rather than the sum 6.
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar + string.Empty + i +"id", 0);
		}
		
		PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"starting", 0);
		startingGear = 0;
	}
	
	void Options()
	{
	} 

	/// <summary>
	/// Shows the saving menu, then runs the same quit path.
	/// </summary>
	void OnApplicationQuit()
	{
		savingGameMenu.SetActive(true);
		Quit();
	}
	
	
	
	/// <summary>
	/// Legacy networking callback on the host: revives the player, refills energy, then refreshes
	/// mods.
	/// </summary>
	void OnServerInitialized()
	{
		dead = false;
		inventoryBar.SetActive(true);
		
		int EnergyPoint = GetFinalStat(2);
		
		if (EnergyPoint < GetFinalStat(3))
		{
			EnergyPoint = GetFinalStat(3);
		}
		maxenergy = 5 + playerLevel +EnergyPoint;		
		// energy starts at the uncapped maxenergy, and UpdateEnergy then caps both at 100.
		energy = maxenergy;
		UpdateEnergy();
		
		RefreshMODS();
	}
	
	
	/// <summary>
	/// Client-side counterpart that also hides txtBuild.
	/// </summary>
	void OnConnectedToServer()
	{
		dead = false;
		inventoryBar.SetActive(true);
		txtBuild.SetActive(false);
		
		int EnergyPoint = GetFinalStat(2);
		
		if (EnergyPoint < GetFinalStat(3))
		{
			EnergyPoint = GetFinalStat(3);
		}
		maxenergy = 5 + playerLevel +EnergyPoint;		
		energy = maxenergy;
		UpdateEnergy();
		
		RefreshMODS();
	}

	
	void PauseMenu()
	{
		// Toggles pause; time freezes only outside multiplayer, and unpausing always restores
		// timeScale to 1.
		if (!pausing){
			if (!MenuScript.selectedMultiplayer){
				Time.timeScale = 0;
			}
			pausing = true;
			
			// The quit label depends on inInstance.
			if (inInstance){
				txtQuit[0].text = "QUIT WITHOUT SAVING";
				txtQuit[1].text = txtQuit[0].text;
			}
			else{
				txtQuit[0].text = "SAVE AND QUIT";
				txtQuit[1].text = txtQuit[0].text;
				
			}
			
			menuPause.SetActive(true);
		}
		else{
			Time.timeScale = 1;
			pausing = false;
			menuPause.SetActive(false);
		}
		
		
		
		
		
		
	}
	
	private IEnumerator CantDying()
	{
		// Clears cantdying 5 s after this coroutine starts.
		yield return new WaitForSeconds(5.0f);
		cantdying = false;
		
	}
	
	private IEnumerator Nodmg()
	{
		int lvl = GetPlayerLevel();
		print ("PLAYER LVEL "+lvl);
		// The per-character "nodmg" flag is written only below level 100.
		if (lvl < 100){
			PreviewLabs.PlayerPrefs.SetInt(Menuu.curChar+"nodmg", 1);
		}
		yield return null;
	}
	
}
