// Stand-in for the Unity engine: input, fed by the host (keys and virtual buttons by name, mouse).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Host-fed input: Press, Hold and Click queue names that BeginFrame turns into down, held and
	/// up sets, matched lowercase without spaces. KeyCode's numbers differ from Unity's, and
	/// GetAxis gives the raw -1, 0 or 1 of held "name+"/"name-" buttons, without Unity's smoothing.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Comma, Minus, Period, Slash,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0, Mouse1, Mouse2
	}

	public static partial class Input
	{
		static HashSet<string> queued = new HashSet<string>(), held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), hold = new HashSet<string>();
		public static Vector3 mousePosition { get; private set; }
		public static bool anyKeyDown => down.Count > 0;
		public static bool anyKey => held.Count > 0;

		static string Key(string name) => name.ToLowerInvariant().Replace(" ", "");
		static string Key(KeyCode k) => Key(k.ToString());
		static string Mouse(int b) => "mouse" + b;

		internal static void Reset() { queued.Clear(); held.Clear(); down.Clear(); up.Clear(); hold.Clear(); mousePosition = Vector3.zero; }

		/// <summary>Host side: the key or virtual button goes down in the next frame and up in the one after.</summary>
		public static void Press(string name) => queued.Add(Key(name));
		/// <summary>Host side: keep a key or button held (true) until released (false).</summary>
		public static void Hold(string name, bool on) { if (on) { if (!held.Contains(Key(name))) queued.Add(Key(name)); hold.Add(Key(name)); } else hold.Remove(Key(name)); }
		/// <summary>Host side: mouse button `button` clicks in the next frame.</summary>
		public static void Click(int button) => queued.Add(Mouse(button));
		public static void SetMouse(Vector3 position) => mousePosition = position;

		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			foreach (string k in held.ToList()) if (!hold.Contains(k) && !queued.Contains(k)) { held.Remove(k); up.Add(k); }
			foreach (string k in queued) { down.Add(k); held.Add(k); }
			queued.Clear();
		}

		public static bool GetKey(string name) => held.Contains(Key(name));
		public static bool GetKey(KeyCode key) => held.Contains(Key(key));
		public static bool GetKeyDown(string name) => down.Contains(Key(name));
		public static bool GetKeyDown(KeyCode key) => down.Contains(Key(key));
		public static bool GetKeyUp(string name) => up.Contains(Key(name));
		public static bool GetKeyUp(KeyCode key) => up.Contains(Key(key));
		public static bool GetButton(string name) => held.Contains(Key(name));
		public static bool GetButtonDown(string name) => down.Contains(Key(name));
		public static bool GetButtonUp(string name) => up.Contains(Key(name));
		public static bool GetMouseButton(int button) => held.Contains(Mouse(button));
		public static bool GetMouseButtonDown(int button) => down.Contains(Mouse(button));
		public static bool GetMouseButtonUp(int button) => up.Contains(Mouse(button));
		public static float GetAxis(string name) => GetAxisRaw(name);
		public static float GetAxisRaw(string name) => held.Contains(Key(name) + "+") ? 1 : held.Contains(Key(name) + "-") ? -1 : 0;
	}
}
