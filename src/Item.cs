using UnityEngine;

/// <summary>
/// One stack of an item: id, quantity, experience, tier, corrupted flag, and three aspect slots
/// with their levels.
/// </summary>
public class Item {
	public int id;
	public int q;
	public int exp;
	public int tier;
	public int corrupted;
	public int[] aspect;
	public int[] aspectLvl;
	public Item(int id, int q, int exp, int tier, int corrupted, int[] aspect, int[] aspectLvl){
		this.id = id;
		this.q = q;
		this.exp = exp;
		this.tier = tier;
		this.corrupted = corrupted;
		this.aspect = aspect;
		this.aspectLvl = aspectLvl;
	}
}
