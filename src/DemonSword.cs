/*
 * Moves a short-lived hazard that spawns a burst effect and waits for Sett to aim it. It then
 * flies along its local left at 30 units per second until it is destroyed 4 s after Start.
 */
using UnityEngine;
using System.Collections;

public class DemonSword : MonoBehaviour
{
	public GameObject burst;
	private bool set = false;
	private Transform t;
	public bool isCreator = false;
	void Start ()
	{
		t = transform;
		StartCoroutine (Die ());
		Instantiate (burst, transform.position, Quaternion.identity);
	}
	[RPC] void Sett (int d)
	{
		// Uses transform, not t, because Sett arrives by SendMessage right after Instantiate,
		// before Start has set t. A d above 0 picks a base of 125 degrees and any other value 45.
		// Creator swords then vary by -5 to +20 degrees and all others by -20 to +20.
		if (isCreator) {
			if (d > 0) {
				transform.rotation = Quaternion.Euler (0, 0, 125 + UnityEngine.Random.Range (-5, 21));
			}
			else {
				transform.rotation = Quaternion.Euler (0, 0, 45 + UnityEngine.Random.Range (-5, 21));
			}
		}
		else {
			if (d > 0) {
				transform.rotation = Quaternion.Euler (0, 0, 125 + UnityEngine.Random.Range (-20, 21));
			}
			else {
				transform.rotation = Quaternion.Euler (0, 0, 45 + UnityEngine.Random.Range (-20, 21));
			}
		}
		set = true;
	}
	IEnumerator Die ()
	{
		yield return new WaitForSeconds (4);
		Destroy (gameObject);
	}
	void Update ()
	{
		if (set) {
			t.Translate (Vector3.left * 30 * Time.deltaTime);
		}
	}
}
