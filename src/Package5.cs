/*
 * Holds only a direction and a damage, set field by field.
 */
using UnityEngine;

public class Package5 {
	public Vector3 dir;
	public int damage;
}
