/*
 * Crafting, recipe-lock display, NPC menu closing and item conversion for the partial GameScript.
 * GetGearCrafted maps the ordered ids in the first three craft slots to a result item. Craft
 * advances a progress bar on each call, and once the bar fills it writes the result into craft[3]
 * and uses one of each ingredient. RefreshRecipeUnlock turns lock overlays on or off from the
 * unlock tables, chosen by craftType and curRecipePage. LeaveNPC closes whichever menu is open.
 * The prism, trash and emblem helpers turn an inventory stack into a new item and then refresh the
 * slot views.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Maps the ordered ids in craft slots 0, 1 and 2 to a new gear item with a random tier. There
	/// are three ingredient families (101/111/121/131, 102/112/122/132 and 103/113/123/133), and
	/// each ordering of three distinct ids in one family is its own recipe. Order matters:
	/// 101,111,121 gives 300, while 111,101,121 gives 400. Any other combination, including
	/// repeated ids or ids from mixed families, falls through to the fallback.
	/// </summary>
	Item GetGearCrafted ()
	{
		// Starts from the empty item so the fallback branch only has to change the id.
		Item getItem = EmptyItem ();
		int c1 = craft [0].id;
		int c2 = craft [1].id;
		int c3 = craft [2].id;
		// The first six branches are the orderings of 101, 111 and 121, giving ids 300 to 550 in
		// steps of 50. The later groups of six swap one member for x31 and map to the
		// 600/700/800/1000 ids or to the x01 ids of the 300 to 550 series.
		if (c1 == 101 && c2 == 111 && c3 == 121) {
			getItem = new Item (300, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 101 && c2 == 121 && c3 == 111) {
			getItem = new Item (350, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 111 && c2 == 101 && c3 == 121) {
			getItem = new Item (400, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 111 && c2 == 121 && c3 == 101) {
			getItem = new Item (450, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 121 && c2 == 101 && c3 == 111) {
			getItem = new Item (500, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 121 && c2 == 111 && c3 == 101) {
			getItem = new Item (550, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 101 && c2 == 111 && c3 == 131) {
			getItem = new Item (600, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 101 && c2 == 131 && c3 == 111) {
			getItem = new Item (700, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 111 && c2 == 101 && c3 == 131) {
			getItem = new Item (701, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 111 && c2 == 131 && c3 == 101) {
			getItem = new Item (800, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 131 && c2 == 101 && c3 == 111) {
			getItem = new Item (801, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 131 && c2 == 111 && c3 == 101) {
			getItem = new Item (1000, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 101 && c2 == 131 && c3 == 121) {
			getItem = new Item (301, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 101 && c2 == 121 && c3 == 131) {
			getItem = new Item (351, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 121 && c2 == 101 && c3 == 131) {
			getItem = new Item (401, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 121 && c2 == 131 && c3 == 101) {
			getItem = new Item (451, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 131 && c2 == 101 && c3 == 121) {
			getItem = new Item (501, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 131 && c2 == 121 && c3 == 101) {
			getItem = new Item (551, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 131 && c2 == 111 && c3 == 121) {
			getItem = new Item (601, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 131 && c2 == 121 && c3 == 111) {
			getItem = new Item (702, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 111 && c2 == 121 && c3 == 131) {
			getItem = new Item (703, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 111 && c2 == 131 && c3 == 121) {
			getItem = new Item (802, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 121 && c2 == 111 && c3 == 131) {
			getItem = new Item (803, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 121 && c2 == 131 && c3 == 111) {
			getItem = new Item (1001, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 102 && c2 == 112 && c3 == 122) {
			getItem = new Item (302, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 102 && c2 == 122 && c3 == 112) {
			getItem = new Item (352, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 112 && c2 == 102 && c3 == 122) {
			getItem = new Item (402, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 112 && c2 == 122 && c3 == 102) {
			getItem = new Item (452, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 122 && c2 == 102 && c3 == 112) {
			getItem = new Item (502, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 122 && c2 == 112 && c3 == 102) {
			getItem = new Item (552, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 102 && c2 == 112 && c3 == 132) {
			getItem = new Item (602, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 102 && c2 == 132 && c3 == 112) {
			getItem = new Item (704, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 112 && c2 == 102 && c3 == 132) {
			getItem = new Item (705, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 112 && c2 == 132 && c3 == 102) {
			getItem = new Item (804, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 132 && c2 == 102 && c3 == 112) {
			getItem = new Item (805, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 132 && c2 == 112 && c3 == 102) {
			getItem = new Item (1002, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 102 && c2 == 132 && c3 == 122) {
			getItem = new Item (303, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 102 && c2 == 122 && c3 == 132) {
			getItem = new Item (353, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 122 && c2 == 102 && c3 == 132) {
			getItem = new Item (403, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 122 && c2 == 132 && c3 == 102) {
			getItem = new Item (453, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 132 && c2 == 102 && c3 == 122) {
			getItem = new Item (503, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 132 && c2 == 122 && c3 == 102) {
			getItem = new Item (553, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 132 && c2 == 112 && c3 == 122) {
			getItem = new Item (603, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 132 && c2 == 122 && c3 == 112) {
			getItem = new Item (706, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 112 && c2 == 122 && c3 == 132) {
			getItem = new Item (707, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 112 && c2 == 132 && c3 == 122) {
			getItem = new Item (806, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 122 && c2 == 112 && c3 == 132) {
			getItem = new Item (807, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 122 && c2 == 132 && c3 == 112) {
			getItem = new Item (1003, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 103 && c2 == 113 && c3 == 123) {
			getItem = new Item (304, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 103 && c2 == 123 && c3 == 113) {
			getItem = new Item (354, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 113 && c2 == 103 && c3 == 123) {
			getItem = new Item (404, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 113 && c2 == 123 && c3 == 103) {
			getItem = new Item (454, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 123 && c2 == 103 && c3 == 113) {
			getItem = new Item (504, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 123 && c2 == 113 && c3 == 103) {
			getItem = new Item (554, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 103 && c2 == 113 && c3 == 133) {
			getItem = new Item (604, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 103 && c2 == 133 && c3 == 113) {
			getItem = new Item (708, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 113 && c2 == 103 && c3 == 133) {
			getItem = new Item (709, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 113 && c2 == 133 && c3 == 103) {
			getItem = new Item (808, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 133 && c2 == 103 && c3 == 113) {
			getItem = new Item (809, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 133 && c2 == 113 && c3 == 103) {
			getItem = new Item (1004, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 103 && c2 == 133 && c3 == 123) {
			getItem = new Item (305, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 103 && c2 == 123 && c3 == 133) {
			getItem = new Item (355, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 123 && c2 == 103 && c3 == 133) {
			getItem = new Item (405, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 123 && c2 == 133 && c3 == 103) {
			getItem = new Item (455, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 133 && c2 == 103 && c3 == 123) {
			getItem = new Item (505, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 133 && c2 == 123 && c3 == 103) {
			getItem = new Item (555, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 133 && c2 == 113 && c3 == 123) {
			getItem = new Item (605, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 133 && c2 == 123 && c3 == 113) {
			getItem = new Item (710, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 113 && c2 == 123 && c3 == 133) {
			getItem = new Item (711, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 113 && c2 == 133 && c3 == 123) {
			getItem = new Item (810, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 123 && c2 == 113 && c3 == 133) {
			getItem = new Item (811, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else if (c1 == 123 && c2 == 133 && c3 == 113) {
			getItem = new Item (1005, 1, 0, GetRandomTier (), 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		} else
		{
			// No recipe matched, so the result keeps EmptyItem's other fields and gets id 50.
			// Craft relies on this: for the forge it only records recipe progress when the id is
			// 300 or more.
			getItem.id = 50;
		}
		// The quantity is forced to 1 for every outcome, fallback included.
		getItem.q = 1;
		return getItem;
	}

	/// <summary>
	/// Advances crafting by one press and does nothing while canCraft is false. Random.Range with
	/// ints excludes the upper bound, so each press adds 10 to 29, and experiments (craftType 3)
	/// add 15 more. For example, a bar at 85 plus a roll of 20 gives 105, which is clamped to 100
	/// and completes the craft on this same press.
	/// </summary>
	void Craft ()
	{
		if (canCraft) {
			// Only craftType 1 gets the alchemy sound; types 0, 2 and 3 all play the forge sound.
			if (craftType == 0)
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/craftForge"), Menuu.soundLevel / 10);
			else if (craftType == 1)
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/craftAlch"), Menuu.soundLevel / 10);
			else
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/craftForge"), Menuu.soundLevel / 10);
			Camera.main.GetComponent<Animation> ().Play ("craft");
			sparks.Play ();
			buttonCraft.GetComponent<Animation> ().Play ();
			craftValue += Random.Range (10, 30);
			if (craftType == 3)
				craftValue += 15;
			if ((craftValue) > 100) {
				craftValue = 100;
			}
			// Converting to float before dividing keeps a fractional bar width. At 100 the bar
			// reaches its full x-scale of 11.5, and at 40 it is 4.6.
			float tempWidth = craftValue;
			barCraft.transform.localScale = new Vector3 ((tempWidth / 100) * 11.5f, .6f, 1f);


			// Completion resets the progress and disables crafting before the result is written,
			// so another press cannot fire a second completion until canCraft is set true again.
			if (craftValue >= 100) {
				GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/create"), Menuu.soundLevel / 10);
				canCraft = false;
				craftValue = 0;
				sparks2.Play ();
				buttonCraft.SendMessage ("CantCraft", craftType);
				previewObj.SetActive (false);
				if (craftType == 0) {
					//Forge
					craft [3] = geartobecrafted;
					// Forge results below 300, such as the fallback id 50, are not recorded as
					// recipe progress.
					if (craft [3].id >= 300)
						CheckRecipeStatus (craft [3].id, 0);
				} else if (craftType == 1) { 
					//Alchemy
					craft [3] = GetAlchemyCrafted ();
					// Alchemy passes the result quantity to CheckRecipeStatus and skips id 53.
					if (craft [3].id != 53)
						CheckRecipeStatus (craft [3].id, craft [3].q);
				} else if (craftType == 2) {
					//Gems
					print ("set geartobecrafted " + geartobecrafted.id);
					// Gem crafting records every result without an id check. Experiments never
					// call CheckRecipeStatus and only play an extra sound for id 41 or ids above
					// 200.
					craft [3] = geartobecrafted;
					CheckRecipeStatus (craft [3].id, 0);
				} else if (craftType == 3) {
					//Experiment
					craft [3] = geartobecrafted;
					if (craft [3].id == 41 || craft [3].id > 200)
						GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/glitter"), Menuu.soundLevel / 10);
				}
				// Output slot 3 is refreshed first. Then each of the three ingredient slots loses
				// exactly one unit, so a stack of 5 becomes 4.
				RefreshSlotCraft (3);
				for (int i = 0; i < 3; i++) {
					craft [i].q--;
					RefreshSlotCraft (i);
				}
				// The bar is collapsed to zero width to match the reset craftValue.
				barCraft.transform.localScale = new Vector3 (0, .6f, 1f);
			}
		}
	}

	void RefreshRecipeUnlock ()  //data which contains recipe being on/off for each page when selected. 0 = off, 1 = on
	{
		// Forge pages each draw on two rows of recipeUnlocked0: slots 0 to 5 read the first row at
		// index i, and slots 6 to 11 read the second row at index i minus 6. The row pairs are
		// page 0 → 0/1, page 1 → 2/3, page 2 → 4/5 and page 3 → 6/9. Pages 4 and 5 read all 12
		// slots from a single row, 7 or 8. For example, page 3 with i = 8 reads recipeUnlocked0[9,
		// 2]. A forge page above 5 leaves the locks unchanged.
		if (craftType == 0) {
			ultLocksObj.SetActive (false);
			recipeButtons.SetActive (true);
			//forge
			if (curRecipePage == 0) {
				//dungeon
				for (int i = 0; i < 12; i++) {
					if (i > 5) {
						if (recipeUnlocked0 [1, i - 6] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					} else {
						// curRecipePage is 0 in this branch, so this reads row 0.
						if (recipeUnlocked0 [curRecipePage, i] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					}
				}
			} else if (curRecipePage == 1) {
				//kaddalagga
				for (int i = 0; i < 12; i++) {
					if (i > 5) {
						if (recipeUnlocked0 [3, i - 6] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					} else {
						if (recipeUnlocked0 [2, i] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					}
				}
			} else if (curRecipePage == 2) {
				//questing
				for (int i = 0; i < 12; i++) {
					if (i > 5) {
						if (recipeUnlocked0 [5, i - 6] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					} else {
						if (recipeUnlocked0 [4, i] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					}
				}
			} else if (curRecipePage == 3) {
				//underland
				for (int i = 0; i < 12; i++) {
					if (i > 5) {
						if (recipeUnlocked0 [9, i - 6] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					} else {
						if (recipeUnlocked0 [6, i] == 0) {
							recipeLock [i].SetActive (true);
						} else {
							recipeLock [i].SetActive (false);
						}
					}
				}
			} else if (curRecipePage == 4) {
				//spire
				for (int i = 0; i < 12; i++) {
					if (recipeUnlocked0 [7, i] == 0) {
						recipeLock [i].SetActive (true);
					} else {
						recipeLock [i].SetActive (false);
					}
				}
			} else if (curRecipePage == 5) {
				//hideout
				for (int i = 0; i < 12; i++) {
					if (recipeUnlocked0 [8, i] == 0) {
						recipeLock [i].SetActive (true);
					} else {
						recipeLock [i].SetActive (false);
					}
				}
			}
		} else if (craftType == 1) {
			// Alchemy uses one row per page, with the row index equal to curRecipePage, across all
			// 12 slots.
			ultLocksObj.SetActive (false);
			recipeButtons.SetActive (true);
			//alchemy
			for (int i = 0; i < 12; i++) {
				if (recipeUnlocked1 [curRecipePage, i] == 0) {
					recipeLock [i].SetActive (true);
				} else {
					recipeLock [i].SetActive (false);
				}
			}
		} else if (craftType == 2) {
			// Gem mode hides the 12 ordinary recipe locks and instead drives 36 ultLocks from the
			// ultLocksUnlocked row for the current page. craftType 3 matches no branch and leaves
			// every overlay as it was.
			ultLocksObj.SetActive (true);
			recipeButtons.SetActive (false);
			for (int i = 0; i < 36; i++) {
				// recipeLock has only 12 entries here, so only the first 12 passes touch it.
				if (i < 12) {
					recipeLock [i].SetActive (false);
				}
				if (ultLocksUnlocked [curRecipePage, i] == 0) {
					ultLocks [i].SetActive (true);
				} else {
					ultLocks [i].SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Closes at most one menu per call, checked in a fixed order from emblem forge to combat, and
	/// ends the NPC conversation only when no listed menu is active. Most branches follow the same
	/// steps: hide the menu and inventory, show the cursor, clear inventoryOpen, play the close
	/// sound, hide the hover panel and drop any held item (id not 0). Some branches also reset
	/// their own flags.
	/// </summary>
	public void LeaveNPC ()
	{
		if (menuEmblemForge.activeSelf) {
			emblemForging = false;
			cursorEmblemForge.SetActive (false);
			menuEmblemForge.SetActive (false);
			// loopBox is told to stop, and it is sent the same message when the trasher and prism
			// menus close.
			loopBox.SendMessage ("Cease");
			Cursor.visible = true;
			inventoryOpen = false;
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			inventoryMain.SetActive (false);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuTrasher.activeSelf) {
			trashing = false;
			cursorTrasher.SetActive (false);
			menuTrasher.SetActive (false);
			loopBox.SendMessage ("Cease");
			Cursor.visible = true;
			inventoryOpen = false;
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			inventoryMain.SetActive (false);
			hoverItem.SetActive (false);
			trashAgain = false;
			if (trashing)
				Trasher ();
			
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuGearMods.activeSelf) {
			// Mod items are dropped before the menu is hidden, and the held item is dropped after
			// it.
			DropModItems ();
			Cursor.visible = true;
			menuGearMods.SetActive (false);
			inventoryOpen = false;
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			inventoryMain.SetActive (false);
			hoverItem.SetActive (false);
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuPrism.activeSelf) {
			prisming = false;
			cursorPrism.SetActive (false);
			menuPrism.SetActive (false);
			loopBox.SendMessage ("Cease");
			Cursor.visible = true;
			inventoryOpen = false;
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			inventoryMain.SetActive (false);
			hoverItem.SetActive (false);
			prismAgain = false;
			if (prisming)
				Prismer ();
			
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuStory.activeSelf) {
			menuStory.SetActive (false);
			Cursor.visible = true;
			inventoryOpen = false;
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			inventoryMain.SetActive (false);
			hoverItem.SetActive (false);
			prismAgain = false;
			if (prisming)
				Prismer ();
			
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuCraft.activeSelf || menuRecipe.activeSelf) {
			// The recipe page resets to 0 so the book reopens on the first page. DropCraftItems
			// returns the slot contents, and clearing crafting and canCraft stops Craft from
			// advancing after the menu is gone.
			menuCraft.SetActive (false);
			curRecipePage = 0;
			menuRecipe.SetActive (false);
			Cursor.visible = true;
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
			DropCraftItems ();
			crafting = false;
			canCraft = false;
		} else if (menuStorage.activeSelf) {
			menuStorage.SetActive (false);
			Cursor.visible = true;
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuBook.activeSelf) {
			menuBook.SetActive (false);
			Cursor.visible = true;
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuQuest.activeSelf) {
			menuQuest.SetActive (false);
			Cursor.visible = true;
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuGather.activeSelf) {
			menuGather.SetActive (false);
			Cursor.visible = true;
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuPlanets.activeSelf) {
			// Unlike the other branches, the planets and combat branches leave Cursor.visible as
			// it is. The combat branch also hides the skill bar.
			menuPlanets.SetActive (false);
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (emblemForging)
				EmblemForging ();
			if (holdingItem.id != 0)
				DropItem ();
		} else if (menuCombat.activeSelf) {
			menuCombat.SetActive (false);
			skillBar.SetActive (false);
			inventoryOpen = false;
			inventoryMain.SetActive (false);
			GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/invClose"), Menuu.soundLevel / 10);
			hoverItem.SetActive (false);
			emblemAgain = false;
			if (holdingItem.id != 0)
				DropItem ();
		} else if (talking) {
			// ExitTalking runs as a coroutine, so the conversation ends over later frames rather
			// than inside this call.
			StartCoroutine (ExitTalking ());
		}
	}

	/// <summary>
	/// Gives a per-unit trash value by id range: below 100 → 2, 100 to 299 → 15, 300 to 1999 → 20,
	/// 2000 to 2500 → 0, and anything above 2500 → 700. Negative ids fall into the first range. The
	/// two exact-id overrides are applied after the ranges, so id 53 gets 1 instead of 2 and id 59
	/// gets 9999.
	/// </summary>
	int GetItemWorth (int id)
	{
		int worth = 0;
		if (id < 100)
			worth = 2;
		else if (id < 300)
			worth = 15;
		else if (id < 2000)
			worth = 20;
		else if (id < 2501)
			worth = 0;
		else 
			worth = 700;
		if (id == 59)
			worth = 9999;
		else if (id == 53)
			worth = 1;
		return worth;
	}

	/// <summary>
	/// Converts whole tens of a stack into a held prism item: a stack of 37 leaves 7 in the slot
	/// and puts 3 in the hand. A stack under 10 leaves the slot unchanged and creates a held item
	/// with quantity 0. The id is read after the quantity change, which does not alter it.
	/// </summary>
	void PrismItem (int slot)
	{
		GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/glitter4"), Menuu.soundLevel / 10);
		int quantity = inventory [slot].q;
		quantity /= 10;
		inventory [slot].q -= quantity * 10;
		Prismer ();
		prismAgain = false;
		int prism = 0;
		// Source id 86 maps to 89 and 87 maps to 90; every other id maps to 91.
		if (inventory [slot].id == 86) {
			prism = 89;
		} else if (inventory [slot].id == 87) {
			prism = 90;
		} else {
			prism = 91;
		}
		// This replaces whatever holdingItem held before.
		holdingItem = new Item (prism, quantity, 0, 0, 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		RefreshSlot (slot);
		RefreshHoldingSlot ();
	}

	/// <summary>
	/// Replaces the whole slot with item 52, whose quantity is the stack's total worth. For
	/// example, 4 units of id 150 become 15 × 4 = 60. trashAgain is set and trashing is cleared
	/// before Trasher is called, so Trasher runs with those values.
	/// </summary>
	void TrashItem (int slot)
	{
		GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"), Menuu.soundLevel / 10);
		int quantity = inventory [slot].q;
		int worth = GetItemWorth (inventory [slot].id);
		worth *= quantity;
		inventory [slot] = new Item (52, worth, 0, 0, 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		trashAgain = true;
		trashing = false;
		Trasher ();
		// Slots 0 to 5 are the ones that trigger a droid update, so changing one of them means
		// UpdateDroids must run.
		if (slot < 6)
			UpdateDroids ();
		RefreshSlot (slot);
		RefreshHoldingSlot ();

	}

	/// <summary>
	/// Works like PrismItem, with whole tens of the stack becoming a held item whose id comes from
	/// GetEmblemID, so 25 units leave 5 and give 2. Unlike the prism path, it sets emblemAgain to
	/// true after calling EmblemForging.
	/// </summary>
	void ForgeEmblem (int slot)
	{
		GetComponent<AudioSource> ().PlayOneShot ((AudioClip)Resources.Load ("Au/emblem"), Menuu.soundLevel / 10);
		int quantity = inventory [slot].q;
		quantity /= 10;
		inventory [slot].q -= quantity * 10;
		EmblemForging ();
		emblemAgain = true;
		holdingItem = new Item (GetEmblemID (inventory [slot].id), quantity, 0, 0, 0, new int[3]{ 0, 0, 0 }, new int[3]{ 0, 0, 0 });
		RefreshSlot (slot);
		RefreshHoldingSlot ();
	}

	/// <summary>
	/// Switching to a page above storageLevel is ignored. Otherwise the page is stored and filled
	/// by a coroutine, so its contents appear after this call returns.
	/// </summary>
	void SelectPage (int page)
	{
		if (page <= storageLevel) {
			curStoragePage = page;
			StartCoroutine (RefreshStoragePage (page));
		}
	}
}
