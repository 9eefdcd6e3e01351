/*
 * Shot direction, burst vector, damage and range, set field by field.
 */
using UnityEngine;

public class Package3 {
	public Vector3 dir;
	public Vector3 burst;
	public int damage;
	public float projRange;
}
