/*
 * Server-side behaviour for an enemy that charges in bursts at a target standing within 40 units
 * horizontally. Update starts one Attack coroutine at a time and pushes the body along the chosen
 * direction every frame while moving is set. Attack picks the direction and the dash length, and
 * later clears attacking so that Update may start the next burst.
 */
using MonoBehaviour = UnityEngine.MonoBehaviour;
using RPC=UnityEngine.RPC;
using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using Application = UnityEngine.Application;
using Screen = UnityEngine.Screen;
using GUIStyle = UnityEngine.GUIStyle;
using Rect = UnityEngine.Rect;
using GUIContent = UnityEngine.GUIContent;
using FontStyle = UnityEngine.FontStyle;
using GUI = UnityEngine.GUI;
using GUILayout = UnityEngine.GUILayout;
using Time = UnityEngine.Time;
using Vector3 = UnityEngine.Vector3;
using GameObject = UnityEngine.GameObject;
using Material = UnityEngine.Material;
using Renderer = UnityEngine.Renderer;
using Network = UnityEngine.Network;
using Mathf = UnityEngine.Mathf;
using Quaternion = UnityEngine.Quaternion;
using WaitForSeconds = UnityEngine.WaitForSeconds;

public class Ancient: EnemyScript
{	public GameObject face;
    public Material face1;
	public Ancient ()
	{
	}

	bool attacking = false;
	Vector3 dir;
	void Awake()
	{	
        // In challenge levels the face renderer gets the alternate material.
        if(GameScript.challengeLevel > 0){
                face.GetComponent<Renderer>().material = face1;
        }
		
		drops = new int [] {23, 23, 23}; Initialize(100, 6, 75, drops, 50);
	}
	bool moving = false;float spd;
	void Update()
	{
		if(Network.isServer){
		if(target){
			// Only the horizontal gap counts; a target further than 40 units away is dropped and
			// the body halted.
			if(Mathf.Abs(target.transform.position.x - t.position.x) < 40){
				if(attacking == false){
					attacking = true;
					StartCoroutine(Attack());
				}
			}
			else{
				target = null;
				r.velocity = new Vector3(0, 0, 0);
			}
		}
			// Velocity is reapplied each frame so a knockback can interrupt the dash without
			// clearing moving.
			if(moving == true && !knocking){
				r.velocity = dir * spd;
			}
		}
	}
	System.Collections.IEnumerator Attack()
	{
		// A target on the right turns the model 180 degrees about Y.
		if(target.transform.position.x > t.position.x)
		{
			e.transform.rotation = Quaternion.Euler(0, 180, 0);
		}
		else{
			e.transform.rotation = Quaternion.Euler(0, 0, 0);
		}
		spd = 8f;
		dir = (target.transform.position) - t.position;
		dir.Normalize();moving = true;
		// Range(2, 5) gives 2, 3 or 4, so the dash lasts 1.0, 1.5 or 2.0 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(2, 5) * 0.5f);
		spd= 0;
		moving = false;
		// After stopping, the enemy waits one second before the next burst may begin.
		yield return new WaitForSeconds(1);
		attacking = false;
		yield return new WaitForSeconds(1);	
	}
}
