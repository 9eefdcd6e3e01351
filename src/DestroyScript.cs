/*
 * Removes its GameObject wait seconds after Start; with a wait of 0 it goes at the end of that
 * frame.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour
{
	public float wait;
	void Start ()
	{
		Destroy (gameObject,wait);
	}
}
