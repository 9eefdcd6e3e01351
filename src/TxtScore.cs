using UnityEngine;

/// <summary>The score popup ("txtScore"): shows the score a death chest paid; DestroyScript takes it away.</summary>
public class TxtScore : MonoBehaviour {

	void Init (int score) {
		GetComponent<TextMesh>().text = "+" + score;
	}
}
