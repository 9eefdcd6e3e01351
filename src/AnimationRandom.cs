/*
 * Plays the attached animation once, after a random delay, so that copies placed together do not
 * move in step.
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
using Animation = UnityEngine.Animation;
using WaitForSeconds = UnityEngine.WaitForSeconds;

public class AnimationRandom : MonoBehaviour
{

  public AnimationRandom()
	{
	}
	void Start()
	{
		StartCoroutine(Anim());
	}
	System.Collections.IEnumerator Anim()
	{
		// Range(0, 25) gives 0 to 24, so the delay runs from 0 to 4.8 seconds in steps of 0.2.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0,25) * 0.2f);
		GetComponent<Animation>().Play();
	}
}
