// Stand-in for the Unity engine: Screen.fullScreen, which the pause menu's Fullscreen button flips.
namespace UnityEngine
{
	public static partial class Screen
	{
		public static bool fullScreen { get; set; }
	}
}
