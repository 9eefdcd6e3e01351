/*
 * Runs timed gathering for ship droids. The first instance to wake claims GameScript's gatherer
 * flag and starts one coroutine for each droid slot 0 to 5. Each coroutine calls
 * GameScript.GatherLoot at an interval set by that slot's droid level. Later instances find the
 * flag set and start nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GatherNPCScript : MonoBehaviour
{
	public GameObject obj; // Animation Object
	GameScript gameScript;
	bool gathering;
	void Awake()
	{
		gameScript = Camera.main.gameObject.GetComponent("GameScript") as GameScript;
		if (!gameScript.gatherer)
		{
			gameScript.gatherer = true;
			gathering = true;
			for(int i = 0; i < 6; i++)
			StartCoroutine(Gather(i));
		}
	}
	void OnDestroy()
	{
		// Only the copy that runs the loops frees the flag.
		if (gathering)
			gameScript.gatherer = false;
	}
	IEnumerator Gather(int i)
	{
		while(true)
		{
		if (GameScript.shipDroid[i] > 0)
		{
			GatherLoot();
			// Random.Range on ints excludes the top value, so it yields -3 to 3 and the jitter is
			// -1.5 to 1.5 seconds. For example, level 3 with a roll of -2 waits 10 - 1 = 9
			// seconds.
			yield return new WaitForSeconds(0.5f * Random.Range(-3, 4) + GetWait(GameScript.shipDroid[i]));
		}
		else
			yield return new WaitForSeconds(10f);
		
		}
	}
	/// <summary>
	/// Levels 1 to 5 map to 12 down to 8 seconds, so higher levels gather faster. Any other
	/// positive level keeps the 1 second default.
	/// </summary>
	float GetWait(int a)
	{
		float q = 1f;
		switch (a)
		{
			case 1:
				q = 12f;
				break;
			case 2:
				q = 11f;
				break;
			case 3:
				q = 10f;
				break;
			case 4:
				q = 9f;
				break;
			case 5:
				q = 8f;
				break;
		}
		return q;
	}

	void GatherLoot()
	{
		gameScript.GatherLoot();
		obj.GetComponent<Animation>().Play();
		if (!GameScript.inInstance)
			GetComponent<AudioSource>().PlayOneShot((AudioClip)Resources.Load("Au/shipdroid"+Random.Range(0, 3)), Menuu.soundLevel/10f);
	}

}
