/*
 * Shows or hides three droids from a code array sent by RPC, and gives each shown droid materials
 * chosen by its code.
 */
using UnityEngine;

public class DroidManager : MonoBehaviour {
	public GameObject[] droid = new GameObject[6];
	public GameObject[] droidHead = new GameObject[6];
	public GameObject[] droidBody = new GameObject[6];
	/// <summary>
	/// d needs at least three entries. A value from 1000 to 1999 detaches and shows that droid; for
	/// example, 1004 loads droid/d4h and droid/d4b. Any other value hides the droid and parents it
	/// back under this object.
	/// </summary>
	[RPC] void UA(int[] d)
	{
		for(int i = 0; i < 3; i++)
		{
			if(d[i] >= 1000 && d[i] < 2000)
			{
				droid[i].transform.parent = null;
				droid[i].SetActive(true);
				droidHead[i].GetComponent<Renderer>().material = (Material)Resources.Load("droid/d" + (d[i] - 1000) + "h");
				droidBody[i].GetComponent<Renderer>().material = (Material)Resources.Load("droid/d" + (d[i] - 1000) + "b");
			}
			else
			{	
				droid[i].SetActive(false);
				droid[i].transform.parent = transform;
			}
		}
	}
}
