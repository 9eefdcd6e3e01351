/*
 * Plays this object's animation after a random delay of 0–0.9 s, in 0.1 s steps.
 */
using UnityEngine;
using System.Collections;

public class delay : MonoBehaviour {
	
	void Start () {
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay () {
		yield return new WaitForSeconds(Random.Range(0,10) * .1f);
		GetComponent<Animation>().Play();
	}
}
