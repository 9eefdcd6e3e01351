/*
 * A damaging area that the server removes ten seconds after it appears. The Set RPC stores the
 * damage and spawns an effect locally. Any object on layer 18 that enters the trigger gets an Eye
 * message carrying that damage.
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
using Network = UnityEngine.Network;
using Resources = UnityEngine.Resources;
using Quaternion = UnityEngine.Quaternion;
using GameObject = UnityEngine.GameObject;
using NetworkView = UnityEngine.NetworkView;
using Collider = UnityEngine.Collider;
using SendMessageOptions = UnityEngine.SendMessageOptions;
using WaitForSeconds = UnityEngine.WaitForSeconds;

public class AtalantaEye : MonoBehaviour
{
	/// <summary>
	/// Stays 0 until Set arrives.
	/// </summary>
	int dmg;
    public AtalantaEye()
	{
	}
	void Awake()
	{
		if(Network.isServer){
		StartCoroutine(Die());}
	}
	System.Collections.IEnumerator Die()
	{
		yield return new WaitForSeconds(10);
		// Buffered RPCs for this view are removed before the object is destroyed, so peers that
		// join later do not replay them.
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Network.Destroy(gameObject);
	}
	[RPC]
	void Set(int a)
	{
		dmg = a;
		        GameObject g = (GameObject)Instantiate(Resources.Load("ex1"), transform.position, Quaternion.identity);
	}
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.layer == 18)
		{
			// DontRequireReceiver lets objects on layer 18 with no Eye handler be ignored without
			// an error.
			c.gameObject.SendMessage("Eye", dmg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
