/*
 * Pairs a name with a quantity; the constructor sets both.
 */
using UnityEngine;

public class Package1 {
	public string name;
	public int q;
	public Package1(string name, int q){
		this.name = name;
		this.q = q;
	}
}
