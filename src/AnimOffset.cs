/*
 * Scrolls a material's texture sideways by increment every w seconds. Plain objects start
 * scrolling in Awake. Mod objects wait for Animd, which swaps in the animated material and starts
 * the loop. Animd2 brings back the normal material and sets cancelanim, and the running loop sees
 * that flag after its next wait.
 */
using Network = UnityEngine.Network;
using Mathf = UnityEngine.Mathf;
using ForceMode = UnityEngine.ForceMode;
using SpringJoint = UnityEngine.SpringJoint;
using NetworkMessageInfo = UnityEngine.NetworkMessageInfo;
using Physics = UnityEngine.Physics;
using Collider = UnityEngine.Collider;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using KeyCode = UnityEngine.KeyCode;
using PhysicMaterial = UnityEngine.PhysicMaterial;
using Camera = UnityEngine.Camera;
using NetworkView = UnityEngine.NetworkView;
using RaycastHit = UnityEngine.RaycastHit;
using Input = UnityEngine.Input;
using ParticleAnimator = UnityEngine.ParticleAnimator;
using Time = UnityEngine.Time;
using Renderer = UnityEngine.Renderer;
using Light = UnityEngine.Light;
using FontStyle = UnityEngine.FontStyle;
using GUIContent = UnityEngine.GUIContent;
using GUILayout = UnityEngine.GUILayout;
using Rect = UnityEngine.Rect;
using GUIStyle = UnityEngine.GUIStyle;
using Screen = UnityEngine.Screen;
using Application = UnityEngine.Application;
using NetworkPlayer = UnityEngine.NetworkPlayer;
using RPCMode = UnityEngine.RPCMode;
using Material = UnityEngine.Material;
using GameObject = UnityEngine.GameObject;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Ray = UnityEngine.Ray;
using SystemInfo = UnityEngine.SystemInfo;
using GUI = UnityEngine.GUI;
using WaitForSeconds = UnityEngine.WaitForSeconds;





public class AnimOffset: UnityEngine.MonoBehaviour
{	 public Material modnormal;
	 public Material modanimated;
	 public bool isMod = false;
	 /// <summary>
	 /// Offset added to the texture's x on each step.
	 /// </summary>
	 public float increment;
	 /// <summary>
	 /// Seconds between steps. Zero is replaced by 0.1.
	 /// </summary>
	 public float w;
	 public AnimOffset ()
	{
	}
	Renderer r;bool cancelanim;
	void Awake()
	{if(!isMod){
		r = GetComponent<Renderer>();
		// A zero interval is treated as 0.1 seconds.
		if(w == 0){		w = 0.1f;}
		StartCoroutine(Anim());}
	}
	System.Collections.IEnumerator Anim()
	{
		while(true)
		{
		r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x + increment, 0);
		yield return new WaitForSeconds(w);
		// Once the offset reaches 100 it is reset to 0, so it never grows without limit.
		if(r.material.mainTextureOffset.x >= 100){
		r.material.mainTextureOffset = new Vector2(0, 0);}
		// cancelanim is only checked after the wait, so the loop may take up to w seconds to stop.
		if(cancelanim){
			r.material.mainTextureOffset = new Vector2(0, 0);
			break;}
		}
	}
	public void Animd(){
		if(isMod){
		// The flag is cleared first; a loop that is still waiting would otherwise stop the new
		// animation at once.
		cancelanim = false;
		r = GetComponent<Renderer>();
		r.material = modanimated;
		// A quarter-width scale shows one frame of a four-frame strip.
		r.material.mainTextureScale = new Vector2(0.25f, 1);
		if(w == 0){		w = 0.1f;}
		// A loop from before the last Animd2 may still be waiting; only the new one runs.
		StopAllCoroutines();
		StartCoroutine(Anim());}
	}
		public void Animd2(){
		// The loop clears the offset and exits on its next pass.
		cancelanim = true;
		r = GetComponent<Renderer>();
		r.material.mainTextureScale = new Vector2(1, 1);
		r.material = modnormal;
	}
}
