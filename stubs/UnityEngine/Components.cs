// Stand-in for the Unity engine: the built-in components. They keep their state (clip played,
// material, text, velocity...) so that the host and tests can read what the game did; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public bool orthographic = true;
		public int cullingMask = -1;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.SceneObjects()) {
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				}
				return null;
			}
		}
		float UnitsPerPixel => 2 * orthographicSize / Screen.height;
		/// <summary>
		/// Ignores rotation, perspective and the orthographic flag, mapping as an unrotated
		/// orthographic camera looking along +z; Unity uses the real projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (s.x - Screen.width / 2f) * UnitsPerPixel, p.y + (s.y - Screen.height / 2f) * UnitsPerPixel, p.z + s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / UnitsPerPixel + Screen.width / 2f, (w.y - p.y) / UnitsPerPixel + Screen.height / 2f, w.z - p.z);
		}
		/// <summary>
		/// The ray always points along world +z, whatever the camera's rotation or projection,
		/// unlike Unity.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(s.x, s.y, 0));
			return new Ray(o, Vector3.forward);
		}
	}

	public static partial class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless assigned; Unity's are read-only and follow the real window.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static partial class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Rigidbody attachedRigidbody => owner.GetComponentInParent<Rigidbody>();
		internal virtual (Vector3 min, Vector3 max) Bounds()
		{
			Vector3 c = transform.TransformPoint(center);
			return (c, c);
		}
		/// <summary>Distance along the ray to where it enters this collider, or -1.</summary>
		internal virtual float Hit(Ray ray)
		{
			(Vector3 min, Vector3 max) = Bounds();
			float tmin = 0, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-8f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
				} else {
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					if (t1 > t2) (t1, t2) = (t2, t1);
					tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
					if (tmin > tmax) return -1;
				}
			}
			return tmin;
		}
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Stays axis-aligned, ignoring rotation, where Unity tests an oriented box.
		/// </summary>
		internal override (Vector3 min, Vector3 max) Bounds()
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			return (c - s, c + s);
		}
	}

	public partial class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is treated as an axis-aligned cube, so hits near its corners count here but
		/// miss in Unity.
		/// </summary>
		internal override (Vector3 min, Vector3 max) Bounds()
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 l = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(l.x), Math.Max(Math.Abs(l.y), Math.Abs(l.z)));
			return (c - Vector3.one * r, c + Vector3.one * r);
		}
	}

	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		/// <summary>
		/// Adds all of force/mass to velocity at once, like Unity's ForceMode.Impulse, not scaled
		/// by the step as Unity's default ForceMode.Force is.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass; }
		public void MovePosition(Vector3 p) { transform.position = p; }
	}

	public static partial class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() { touching.Clear(); }

		static IEnumerable<Collider> Colliders() => Engine.SceneObjects().Where(go => go.activeInHierarchy)
			.SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hit = default(RaycastHit);
			float best = float.MaxValue;
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Hit(ray);
				if (t >= 0 && t <= distance && t < best) {
					best = t;
					hit = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
				}
			}
			return hit.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> Raycast(new Ray(origin, direction), out RaycastHit hit, distance, layerMask);

		/// <summary>
		/// One fixed step: rigidbodies move, a falling one stops on top of a static solid collider, then
		/// trigger overlaps that begin or end send OnTriggerEnter / OnTriggerExit.
		/// </summary>
		internal static void Simulate(float dt)
		{
			List<Collider> all = Colliders().ToList();
			List<Collider> ground = all.Where(c => !c.isTrigger && c.attachedRigidbody == null).ToList();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeInHierarchy || !(go.GetComponent<Rigidbody>() is Rigidbody rb) || rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				// A rising body passes through everything, and nothing stops bodies sideways or
				// against other rigidbodies, unlike Unity's collisions.
				if (rb.velocity.y > 0) { go.transform.position += rb.velocity * dt; continue; }
				List<Collider> solid = go.GetComponentsInChildrenAll<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy && !c.isTrigger && c.attachedRigidbody == rb).ToList();
				List<float> before = solid.Select(c => c.Bounds().min.y).ToList();
				go.transform.position += rb.velocity * dt;
				for (int i = 0; i < solid.Count; i++) {
					(Vector3 min, Vector3 max) = solid[i].Bounds();
					foreach (Collider g in ground) {
						(Vector3 gmin, Vector3 gmax) = g.Bounds();
						if (min.x > gmax.x || gmin.x > max.x || min.z > gmax.z || gmin.z > max.z || before[i] < gmax.y - 1e-3f || min.y >= gmax.y) continue;
						go.transform.position += new Vector3(0, gmax.y - min.y, 0);
						rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
						break;
					}
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					if (a.attachedRigidbody == b.attachedRigidbody) continue;
					(Vector3 amin, Vector3 amax) = a.Bounds();
					(Vector3 bmin, Vector3 bmax) = b.Bounds();
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now) if (!touching.Contains((a, b))) Contact("OnTriggerEnter", a, b);
			foreach ((Collider a, Collider b) in touching) if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed) Contact("OnTriggerExit", a, b);
			touching = now;
		}

		static void Contact(string message, Collider a, Collider b)
		{
			if (!a.destroyed && !b.destroyed) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (!a.destroyed && !b.destroyed) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material("");
		/// <summary>
		/// Both give the one shared Material; Unity's material gives a copy for this renderer on
		/// first access.
		/// </summary>
		public Material sharedMaterial { get => material; set => material = value; }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SpriteRenderer : Renderer { }

	public partial class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; mainTexture = source.mainTexture; color = source.color; }
	}
	public partial class Texture : Object { }
	public partial class Texture2D : Texture { }
	public partial class AudioClip : Object { }

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		[NonSerialized] public bool isPlaying;
		/// <summary>Host side: every clip played, in order, with its volume.</summary>
		[NonSerialized] public List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add((clip, volumeScale)); }
		/// <summary>
		/// isPlaying stays true until Stop, as no clip ends here, unlike Unity for a clip that does
		/// not loop.
		/// </summary>
		public void Play() { isPlaying = true; played.Add((clip, volume)); }
		public void Stop() { isPlaying = false; }
	}

	public partial class AnimationState
	{
		public string name;
		public float length = 1, speed = 1, time, weight = 1;
		public int layer;
		public bool enabled;
	}

	public partial class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip = "";
		/// <summary>Host side: the clip last played ("" for the default clip), or null when stopped.</summary>
		[NonSerialized] public string playing;
		public bool isPlaying => playing != null;
		public AnimationState this[string name]
		{
			get {
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play() { playing = clip; return true; }
		public bool Play(string name) { playing = name; this[name].time = 0; return true; }
		public bool IsPlaying(string name) => playing == name;
		public void Stop() { playing = null; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		/// <summary>
		/// Switches at once with no blend, and no state's time ever advances here.
		/// </summary>
		public void CrossFade(string name) => Play(name);
	}

	public partial class ParticleSystem : Component
	{
		[NonSerialized] public bool isPlaying;
		/// <summary>Host side: how many times Play was called.</summary>
		[NonSerialized] public int plays;
		public void Play() { isPlaying = true; plays++; }
		public void Stop() { isPlaying = false; }
	}

	public partial class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public static partial class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (cache.TryGetValue(path, out Object found) && !Object.IsNull(found)) return found is GameObject ? found : Asset(found);
			string file = System.IO.Path.Combine(Engine.ResourcesPath, path + ".prefab");
			if (System.IO.File.Exists(file)) return cache[path] = Prefab.Parse(file, System.IO.Path.GetFileName(path));
			string dir = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Engine.ResourcesPath, path));
			Object asset = null;
			string kind = Marker(dir, System.IO.Path.GetFileName(path));
			if (kind == "_audio") asset = new AudioClip();
			else if (kind == "_material") asset = new Material(path);
			else if (kind == "_texture") asset = new Texture2D();
			if (asset == null) return null;
			asset.name = path;
			return cache[path] = asset;
		}
		/// <summary>The folder's marker file: "_audio", "_material" or "_texture" for all of it, or "prefix._material" for the names that start with prefix.</summary>
		static string Marker(string dir, string name)
		{
			if (!System.IO.Directory.Exists(dir)) return null;
			foreach (string file in System.IO.Directory.GetFiles(dir, "*_*")) {
				string f = System.IO.Path.GetFileName(file);
				int dot = f.LastIndexOf('.');
				if (f.StartsWith("_") || (dot > 0 && name.StartsWith(f.Substring(0, dot)))) return dot > 0 ? f.Substring(dot + 1) : f;
			}
			return null;
		}
		/// <summary>
		/// Each load of a cached material gives a new copy, where Unity returns the same asset
		/// every time.
		/// </summary>
		static Object Asset(Object o) => o is Material m ? new Material(m) : o;
		public static T Load<T>(string path) where T : Object => Load(path) as T;
		/// <summary>
		/// Frees nothing and finishes at once.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	// Names the game's files alias with `using X = UnityEngine.X;` and never use.
	public partial class GUI { }
	public partial class GUIContent { }
	public partial class GUILayout { }
	public partial class GUIStyle { }
	public partial class Light : Behaviour { }
	public partial class ParticleAnimator : Component { }
	public partial class PhysicMaterial : Object { }
	public partial class SpringJoint : Component { }
	public partial class SystemInfo { }
	public partial class PlayerPrefs { }
	public partial struct Rect { }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
}
