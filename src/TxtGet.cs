using UnityEngine;

/// <summary>The pickup popup ("txtGet"): shows what was picked up; DestroyScript takes it away.</summary>
public class TxtGet : MonoBehaviour {

	void Init (Package1 p) {
		GetComponent<TextMesh>().text = "+" + p.q + " " + p.name;
	}

	void InitChip (string chip) {
		GetComponent<TextMesh>().text = "+ " + chip;
	}
}
