/*
 * Moves left at 5 units per second and jumps back to x = 2 after passing x = -23.
 */
using UnityEngine;

public class move : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
		if (transform.position.x < -23) {
			transform.position = new Vector3(2,transform.position.y,0);
		} else {
			transform.Translate(Vector3.left * 5 * Time.deltaTime);
		}
	}
}
