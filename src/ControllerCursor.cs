/*
 * Holds one static X and Y pair, shared by every caller in the program.
 */
using UnityEngine;

public class ControllerCursor : MonoBehaviour {
	public static float staticX;
	public static float staticY;
}
