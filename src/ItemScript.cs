using UnityEngine;
using System.Collections;

/// <summary>
/// An item or combat chip on the ground: "i" and "i2" are networked, "i3" is local to this peer.
/// The player's trigger hands it to GameScript.PickUpItem, which sends Request; GameScript's
/// AddItem or AddChip answers with FinalReply, true when it was taken and false when it stays.
/// </summary>
public class ItemScript : MonoBehaviour {
	Item item;
	int chip;
	bool localItem;

	/// <summary>
	/// The 11 ints are id, q, exp, tier, corrupted, aspect[0..2], aspectLvl[0..2].
	/// </summary>
	[RPC]
	void Init (int[] st) {
		item = new Item(st[0], st[1], st[2], st[3], st[4], new int[]{st[5], st[6], st[7]}, new int[]{st[8], st[9], st[10]});
		GetComponent<Renderer>().material = (Material)Resources.Load("i/i" + item.id);
	}

	void InitL (int[] st) {
		localItem = true;
		Init(st);
	}

	[RPC]
	void Chip (int id) {
		chip = id;
		GetComponent<Renderer>().material = (Material)Resources.Load("cc/cc" + id);
	}

	void Request (GameObject g) {
		GameScript gameScript = (GameScript)g.GetComponent("GameScript");
		if (chip > 0) {
			PackageChip p = new PackageChip();
			p.id = chip;
			p.obj = gameObject;
			// AddChip2 answers only by a local message, which only a local pickup can take.
			if (localItem)
				gameScript.AddChip2(p);
			else
				gameScript.AddChip(p);
		} else {
			gameScript.AddItem(new Package(item, gameObject, localItem));
		}
	}

	/// <summary>
	/// A networked pickup gets its reply on the server, which removes it for every peer.
	/// </summary>
	[RPC]
	void FinalReply (bool b) {
		if (b) {
			if (localItem) {
				Destroy(gameObject);
			} else {
				Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
				Network.Destroy(gameObject);
			}
		}
	}
}
