using UnityEngine;
using System.Collections;

/// <summary>
/// A resource node on layer 10. Its name (ore, plant, tree, bugspot) tells a droid which hit to
/// send: HitOre, HitPlant or HitBug, directly on the server or by RPC from a client. After `hits`
/// hits it drops the item it holds and is used up: the server destroys it for everyone, so the
/// droid finds nothing more to hit and comes back. The mouse over it lets the Droid button send a droid.
/// </summary>
public class NodeScript : MonoBehaviour {
	public int id;
	public int hits = 3;
	int counter;
	GameScript gameScript;

	void Awake () {
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
	}

	[RPC]
	void HitOre () {
		Hit();
	}

	[RPC]
	void HitPlant () {
		Hit();
	}

	[RPC]
	void HitBug () {
		Hit();
	}

	void Hit () {
		counter++;
		if (counter == hits) {
			gameScript.SpawnDroppedItem(id, transform.position);
			Network.Destroy(gameObject);
		}
	}

	void OnMouseEnter () {
		gameScript.hoveringobj = true;
	}

	void OnMouseExit () {
		gameScript.hoveringobj = false;
	}
}
