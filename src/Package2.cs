/*
 * Shot set-up: direction, damage, id and range; PlayerScript.Shoot always passes id 0.
 */
using UnityEngine;

public class Package2 {
	public Vector3 dir;
	public int damage;
	public int id;
	public float projRange;
	public Package2(Vector3 dir, int damage, int id, float projRange){
		this.dir = dir;
		this.damage = damage;
		this.id = id;
		this.projRange = projRange;
	}
}
