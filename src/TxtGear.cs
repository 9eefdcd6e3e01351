using UnityEngine;

/// <summary>The gear EXP popup (GearChalice.txtDood): names the gear slot the chalice gave EXP to; DestroyScript takes it away.</summary>
public class TxtGear : MonoBehaviour {

	void InitGear (int slot) {
		string[] gear = {"WEAPON", "SHIELD", "HELM", "ARMOR", "RING"};
		GetComponent<TextMesh>().text = gear[slot] + " EXP";
	}
}
