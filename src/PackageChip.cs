/*
 * Carries a ground chip's id and object to GameScript.AddChip or AddChip2.
 */
using UnityEngine;

public class PackageChip {
	public int id;
	public GameObject obj;
}
