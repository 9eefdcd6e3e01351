using UnityEngine;

/// <summary>The error popup ("txtError"): shows the message; DestroyScript takes it away.</summary>
public class TxtError : MonoBehaviour {

	void InitError (string error) {
		GetComponent<TextMesh>().text = error;
	}
}
