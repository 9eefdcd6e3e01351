/*
 * Sets the cinship animation to play at 1.5 times normal speed.
 */
using UnityEngine;

public class shipp : MonoBehaviour {

	void Start () {
		GetComponent<Animation>()["cinship"].speed = 1.5f;
	}

	void Update () {
	}
}
