using UnityEngine;
using System.Collections;

/// <summary>
/// The talk panel (GameScript.menuTalking). Set types a line into the panel a few letters a
/// frame; isWriting stays true until the whole line stands, and a click on the panel while it is
/// writing (GameScript sends Click) shows the rest at once.
/// </summary>
public class MenuTalking : MonoBehaviour {
	public static bool isWriting;
	public TextMesh txtTalking;
	string line = string.Empty;
	int shown;

	void Set (string s) {
		StopAllCoroutines();
		line = s;
		shown = 0;
		StartCoroutine(Write());
	}

	IEnumerator Write () {
		isWriting = true;
		while (shown < line.Length) {
			txtTalking.text = line.Substring(0, shown);
			yield return null;
			// Two letters a frame.
			shown += 2;
		}
		txtTalking.text = line;
		isWriting = false;
	}

	void Click () {
		shown = line.Length;
	}

	// The panel hidden in mid-line stops the writing with it, so isWriting must not stay set.
	void OnDisable () {
		isWriting = false;
	}
}
