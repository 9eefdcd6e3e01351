/*
 * Offers one gear EXP reward that rotates among five gear slots each second until the player
 * touches it. Awake computes the amount once and starts the rotation. The first player trigger
 * freezes the current slot and spawns effects. It then sends the slot and amount to the main
 * camera's EXPGEAR handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GearChalice : MonoBehaviour
{
	public GameObject explode; // Explode
	public GameObject txtDood; // Gear Txt
	public GameObject baseObj, icon; // A Base

	bool opened;
	int value = 0;
	int counter = 0;
	public TextMesh[] txtValue = new TextMesh[2];
	Renderer r;
	void Awake()
	{
		r = icon.GetComponent<Renderer>();
		// For example, cadetValue 100, challengeLevel 2 and biome 10 give 100 + 900 + 150 = 1150.
		// Biomes of 50 or more add nothing.
		value = GameScript.cadetValue + GameScript.challengeLevel * 450;
		if (SpawnerScript.curBiome < 50)
			value += SpawnerScript.curBiome * 15;
		// Zeroing cadetValue after reading it means this chalice uses up the stored amount and the
		// next chalice does not add it again.
		GameScript.cadetValue = 0;
		txtValue[0].text = "+" + value;
		txtValue[1].text = txtValue[0].text;
		StartCoroutine(ChaliceShift());
	}
	string GetName(int a)
	{
		string q = "";
		switch(a)
		{
			case 0:
				q = "WEAPON";
			break;
			case 1:
				q = "SHIELD";
			break;
			case 2:
				q = "HELM";
			break;
			case 3:
				q = "ARMOR";
			break;
			case 4:
				q = "RING";
			break;
		}
		return q;
	}
	/// <summary>
	/// Shows slot 0 for one second, then moves counter through 0 to 4 and wraps around. Setting
	/// opened ends the loop after the current wait, so the slot sent on pickup is the one on
	/// display.
	/// </summary>
	IEnumerator ChaliceShift()
	{
		r.material = (Material)Resources.Load("expG/expG"+counter);
		txtValue[0].text = "+" + value + " " + GetName(counter) + " EXP";
		txtValue[1].text = txtValue[0].text;
		yield return new WaitForSeconds(1f);
		while(!opened)
		{
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/chalice"), Menuu.soundLevel/10f);
			counter = counter + 1;
			if (counter > 4)
				counter = 0;
			
			r.material = (Material)Resources.Load("expG/expG"+counter);
			txtValue[0].text = "+" + value + " " + GetName(counter) + " EXP";
			txtValue[1].text = txtValue[0].text;
			icon.GetComponent<Animation>().Play();
			baseObj.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1f);
		}
	}
	void OnTriggerEnter(Collider c)
	{
		if (c.gameObject.layer == 8 && !opened) // Player
		{
			opened = true;
			icon.SetActive(false);
			Instantiate(explode, icon.transform.position, Quaternion.identity);
			GameObject g = Instantiate(txtDood, icon.transform.position, Quaternion.identity) as GameObject;
			g.SendMessage("InitGear", counter);
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/glitter"), Menuu.soundLevel/10f);
			baseObj.GetComponent<Animation>().Play();
			txtValue[0].gameObject.SetActive(false);
			// a[0] is the slot index 0 to 4 that GetName uses, and a[1] is the amount. SendMessage
			// passes only one argument, so both values travel in one array.
			int[] a = new int[2];
			a[0] = counter;
			a[1] = value;
			Camera.main.SendMessage("EXPGEAR", a);
		}
	}
}
