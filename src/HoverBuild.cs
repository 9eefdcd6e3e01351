using UnityEngine;

/// <summary>
/// The build cursor. It is active only in build mode, and sits on the 4-unit grid cell under
/// the mouse, at the multiples of 4 that are the cells' centres.
/// </summary>
public class HoverBuild : MonoBehaviour {
	void Update()
	{
		Refresh();
	}
	// Redraws the cursor at the mouse's cell; GameScript calls it after placing or removing.
	void Refresh()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(Mathf.RoundToInt(p.x/4)*4, Mathf.RoundToInt(p.y/4)*4, transform.position.z);
	}
}
