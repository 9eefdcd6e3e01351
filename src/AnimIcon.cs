/*
 * Cycles a material's texture through four horizontal frames of a strip while animating is set,
 * and otherwise shows the whole texture. Awake and OnEnable both start the loop. The animating
 * flag lets only one loop run, and OnDisable clears the flag so the next enable starts a new one.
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
using Vector2 = UnityEngine.Vector2;
using Renderer = UnityEngine.Renderer;
using WaitForSeconds = UnityEngine.WaitForSeconds;

public class AnimIcon: MonoBehaviour
{	public bool always = false;
	public int anim = 0;
	public AnimIcon ()
	{
	}
	Renderer r;bool animating;
	public float w = 0.1f;
	void Awake()
	{
		r = GetComponent<Renderer>();
		StartCoroutine(Anim());
	}
	void OnEnable()
	{
	r = GetComponent<Renderer>();
	r.material.mainTextureOffset = new Vector2(0,0);
		StartCoroutine(Anim());
	}
	void OnDisable()
	{
		r.material.mainTextureOffset = new Vector2(0,0);
	animating = false;
	}
	System.Collections.IEnumerator Anim()
	{if(!animating){
		animating = true;
		while(true)
		{
			// anim or always can be changed at run time; the loop checks them on every step.
			if(anim == 1 || always){
		r.material.mainTextureScale = new Vector2(0.25f, 1);
		// Each step moves a quarter width, so the offsets run 0.25, 0.5, 0.75 and 1.0.
		r.material.mainTextureOffset = new Vector2(r.material.mainTextureOffset.x + 0.25f, 0);}
		else{
		r.material.mainTextureScale = new Vector2(1f, 1);
		r.material.mainTextureOffset = new Vector2(0, 0);	
		}
		yield return new WaitForSeconds(w);
		// 0.25 is exact in float, so four steps reach exactly 1 and the strip wraps back to 0.
		if(r.material.mainTextureOffset.x == 1){
		r.material.mainTextureOffset = new Vector2(0, 0);}
		}
	}
		yield return null;
	}
}
