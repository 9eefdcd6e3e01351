using UnityEngine;

/// <summary>
/// The Craft button (GameScript.buttonCraft): lit while the craft slots hold a recipe of the
/// station (craftType a), greyed while they don't.
/// </summary>
public class CraftButton : MonoBehaviour {

	void CanCraft (int a) {
		GetComponent<Renderer>().material.color = Color.white;
	}

	void CantCraft (int a) {
		GetComponent<Renderer>().material.color = Color.gray;
	}
}
