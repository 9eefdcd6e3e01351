// Stand-in for the Unity engine: OnMouseEnter / OnMouseExit, sent to the object whose collider is
// first under the mouse (the camera's ray through Input.mousePosition) when that object changes.
namespace UnityEngine
{
	public static partial class Engine
	{
		static GameObject mouseOver;

		/// <summary>Once a frame, before Update.</summary>
		static void MouseOver()
		{
			GameObject now = null;
			Camera cam = Camera.main;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)) now = hit.collider.gameObject;
			if (now == mouseOver) return;
			if (mouseOver) mouseOver.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			mouseOver = now;
			if (now) now.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
		}
	}
}
