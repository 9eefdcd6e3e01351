using UnityEngine;

/// <summary>
/// The player's own trigger (trigObj; only the owning peer keeps it active). Items, chips and EXP
/// orbs lie on layer 12: touching one picks it up. NPCs, stations and portals lie on layer 13:
/// the one the player stands at is the interaction that a click on it starts, until the player
/// leaves it.
/// </summary>
public class PlayerTrigger : MonoBehaviour {
	GameScript gameScript;

	void Awake () {
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
	}

	void OnLevelWasLoaded () {
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
	}

	void OnTriggerEnter (Collider c) {
		if (c.gameObject.layer == 12) {
			gameScript.PickUpItem(c.gameObject);
		}
		else if (c.gameObject.layer == 13) {
			transform.parent.SendMessage("CanInteract", c.gameObject);
		}
	}

	void OnTriggerExit (Collider c) {
		if (c.gameObject == PlayerScript.curInteractObj) {
			transform.parent.SendMessage("ResetCurNPC");
		}
	}
}
