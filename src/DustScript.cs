/*
 * Plays a dust particle burst when the object slides sideways on the ground and a booster burst
 * when it moves fast sideways or upward, sampling positions on short timers and using a short
 * downward raycast to decide whether it is grounded.
 */
using UnityEngine;
using System.Collections;

public class DustScript : MonoBehaviour
{
	private Transform t;
	private float lastX;
	private float lastY;
	private bool grounded;
	public ParticleSystem dust;
	private Rigidbody r;
	private bool on=false;
	public ParticleSystem booster;
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// 2048 equals 1&lt;&lt;11, so the ground ray only hits colliders on layer 11.
	/// </summary>
	private LayerMask mask=2048;
	
	void Awake()
	{
		r=GetComponent<Rigidbody>();
		t=transform;
		StartCoroutine(MoveCheck());
		StartCoroutine(BoosterCheck());
	}
	
	IEnumerator MoveCheck()
	{
		while(true){
			lastX=t.position.x;
			yield return new WaitForSeconds(0.2f);
			if(grounded){
				float dif=Mathf.Abs(lastX-t.position.x);
				// A shift above 0.8 over 0.2 s means more than 4 units per second sideways.
				if(dif>0.8f && grounded){
					dust.Play();
				}
			}
		}
	}
	
	IEnumerator BoosterCheck()
	{
		while(true){
			float lx=t.position.x;
			float ly=t.position.y;
			yield return new WaitForSeconds(0.1f);
			float difx=Mathf.Abs(lx-t.position.x);
			// Kept signed, so only rising faster than 20 units per second counts and falling never
			// fires the booster.
			float dify=t.position.y-ly;
			if(difx>2 || dify>2){
				booster.Play();
			}
		}
	}
	
	void Update()
	{
		ray=new Ray(t.position,-Vector3.up);
		if(Physics.Raycast(ray,out hit,0.9f,mask)){
			grounded=true;
		}
		else{
			grounded=false;
		}
	}
}
