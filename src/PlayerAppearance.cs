using UnityEngine;

/// <summary>
/// The player's look (child "appearance" of the player, MenuScript.playerAppearance). UA is sent
/// buffered after every equip, combat switch, item use and death.
/// </summary>
public class PlayerAppearance : MonoBehaviour {
	public Renderer weapon, shield, helmet, armor, body, uniform, augment;

	/// <summary>
	/// equippedIDs: 0 weapon, 1 shield, 2 helmet, 3 armour (item ids, 0 for an empty slot),
	/// 4 race and 5 its variant, 6 uniform, 7 augment. mode: 0 normal, 1 combat, 2 using an item
	/// (the item's id is then in slot 0). dead shows the dead pose.
	/// </summary>
	[RPC] void UA (int[] equippedIDs, int mode, bool dead) {
		Gear(weapon, equippedIDs[0]);
		Gear(shield, equippedIDs[1]);
		Gear(helmet, equippedIDs[2]);
		Gear(armor, equippedIDs[3]);
		body.material = (Material)Resources.Load("r/r" + equippedIDs[4] + "v" + equippedIDs[5]);
		uniform.material = (Material)Resources.Load("b/b" + equippedIDs[6]);
		augment.material = (Material)Resources.Load("aug/aug" + equippedIDs[7]);
		if (dead) {
			GetComponent<Animation>().Play("dead");
		} else if (mode == 1) {
			GetComponent<Animation>().Play("combat");
		} else if (mode == 2) {
			GetComponent<Animation>().Play("item");
		} else {
			GetComponent<Animation>().Play("normal");
		}
	}

	// An empty slot hides its part.
	void Gear (Renderer part, int id) {
		part.gameObject.SetActive(id != 0);
		if (id != 0) {
			part.material = (Material)Resources.Load("i/i" + id);
		}
	}
}
