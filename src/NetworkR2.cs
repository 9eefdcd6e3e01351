/*
 * A component whose only state is the public integer field mode.
 */
using UnityEngine;

public class NetworkR2 : MonoBehaviour {
	public int mode;
}
