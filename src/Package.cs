/*
 * Bundles a ground item's stack, object and local flag for GameScript.AddItem.
 */
using UnityEngine;

public class Package {
	public Item item;
	public GameObject obj;
	public bool localItem;
	public Package(Item item, GameObject obj, bool localItem){
		this.item = item;
		this.obj = obj;
		this.localItem = localItem;
	}
}
