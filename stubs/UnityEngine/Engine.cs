// Stand-in for the Unity engine: the player loop (frames, messages, coroutines, destruction),
// Instantiate, the scene's field placeholders, and the host-side controls (Engine.*).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>
		/// Runs a frame-by-frame imitation of Unity's player loop for a host that drives it. Step
		/// and Run advance whole frames of FrameTime, and each frame calls Start, FixedUpdate,
		/// Update, coroutines, LateUpdate, then handles pending destruction and level loads.
		/// Scripts are found and called by reflection, and Instantiate copies object trees field by
		/// field. The shared static lists hold every object until Reset clears them.
		/// </summary>
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		static Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Length of one frame in seconds (also the fixed step).</summary>
		public static float FrameTime = 0.02f;
		/// <summary>Every error the engine logged (missing receivers, exceptions in scripts).</summary>
		public static List<string> Errors = new List<string>();
		/// <summary>Where print and Debug.Log go.</summary>
		public static Action<string> Log = s => { };
		/// <summary>Builds scene n for Application.LoadLevel.</summary>
		public static Action<int> SceneBuilder = n => { };
		static string resourcesPath;
		public static string ResourcesPath { get => resourcesPath ??= FindResources(); set => resourcesPath = value; }

		static string FindResources()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory }) {
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
					if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return Path.Combine(d.FullName, "Resources");
				}
			}
			return "Resources";
		}

		/// <summary>Forgets every object, coroutine, input, error and loaded asset; time starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingDestroy.Clear(); Errors.Clear(); pendingLevel = -1;
			Resources.cache.Clear();
			Time.Reset(); Input.Reset(); Network.Reset(); Physics.Reset();
			Application.loadedLevel = 0; Application.quitting = false;
			Time.timeScale = 1;
			Random.Seed(0);
		}

		/// <summary>Host side: opens scene `level` as the first scene (no OnLevelWasLoaded).</summary>
		public static void BuildScene(int level)
		{
			Application.loadedLevel = level;
			SceneBuilder(level);
		}

		/// <summary>Host side: the active scene objects of that name (all of them for null), in creation order.</summary>
		public static List<GameObject> ActiveObjects(string name) => objects.Where(g => !g.destroyed && g.activeInHierarchy && (name == null || g.name == name)).ToList();

		public static void Run(float seconds) => Step(Math.Max(1, (int)Math.Round(seconds / FrameTime)));

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			Time.BeginFrame(FrameTime);
			Input.BeginFrame();
			MouseOver();
			foreach (MonoBehaviour mb in Live()) if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			Time.fixedAccumulator += Time.deltaTime;
			while (Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-6f) {
				Time.fixedAccumulator -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update");
			ResumeCoroutines(false);
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate");
			ResumeCoroutines(true);
			ProcessDestroy();
			ProcessLoad();
		}

		static List<MonoBehaviour> Live() => behaviours.Where(mb => !mb.destroyed && mb.isEnabled && mb.owner.activeInHierarchy).ToList();
		/// <summary>Every scene object, hidden ones included (the host reads it too).</summary>
		public static IEnumerable<GameObject> SceneObjects() => objects.Where(go => !go.destroyed).ToList();

		public static void Print(object message) => Log("" + message);
		public static void Error(string message) { Errors.Add(message); Log("ERROR: " + message); }

		// ---- components and messages ----

		internal static Component NewComponent(Type type, GameObject go)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			return c;
		}

		/// <summary>A script was added: fill its scene fields (unless copied), then Awake and OnEnable if active.</summary>
		internal static void Created(MonoBehaviour mb, bool fillFields)
		{
			if (fillFields) FillSceneFields(mb);
			if (!mb.owner.inScene) return;
			behaviours.Add(mb);
			if (mb.owner.activeInHierarchy) Awaken(mb);
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.isEnabled && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToList()) {
				if (c is MonoBehaviour mb && !mb.destroyed) {
					if (nowActive) Awaken(mb);
					else { if (mb.isEnabled) Call(mb, "OnDisable"); StopCoroutines(mb); }
				}
			}
			foreach (Transform child in go.transform.children.ToList()) {
				if (child.gameObject.active) ActiveChanged(child.gameObject, nowActive);
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool nowEnabled)
		{
			if (nowEnabled) Awaken(mb);
			else Call(mb, "OnDisable");
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod);
				if (found != null) break;
			}
			methodCache[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a method as the engine calls scripts: an exception is logged, an IEnumerator result starts a coroutine.</summary>
		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object value, bool hasValue)
		{
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { hasValue ? Convert(value, ps[0].ParameterType) : Default(ps[0].ParameterType) };
			try {
				return m.Invoke(mb, args);
			} catch (TargetInvocationException e) {
				Error(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + m.Name + " (" + mb.name + ")\n" + e.InnerException.StackTrace);
			} catch (ArgumentException e) {
				Error("Failed to call function " + m.Name + " of class " + mb.GetType().Name + ": " + e.Message);
			}
			return null;
		}

		static object Default(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;
		static object Convert(object value, Type t)
		{
			if (value == null || t.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t) && !t.IsEnum) return System.Convert.ChangeType(value, t);
			return value;
		}

		internal static bool Call(MonoBehaviour mb, string name, object value = null, bool hasValue = false)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			object result = Invoke(mb, m, value, hasValue);
			if (result is IEnumerator e) StartCoroutine(mb, e);
			return true;
		}

		/// <summary>Sends a message to every script of the objects (an engine message, no receiver needed).</summary>
		public static void Broadcast(string name, object value = null, bool hasValue = false)
		{
			foreach (MonoBehaviour mb in Live()) Call(mb, name, value, hasValue);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy) {
				foreach (Component c in go.components.ToList()) {
					if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, value, hasValue)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Error("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = mb, routine = routine };
			if (routine == null) { co.done = true; return co; }
			if (!mb.owner.activeInHierarchy) {
				Error("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				Error(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + " (" + co.owner.name + ")\n" + e.StackTrace);
				more = false;
			}
			if (!more) { co.done = true; return; }
			object y = co.routine.Current;
			co.waitFor = null; co.endOfFrame = false; co.waitUntil = 0;
			co.resumeFrame = Time.frameCount + 1;
			if (y is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
			else if (y is WaitForEndOfFrame) { co.endOfFrame = true; co.resumeFrame = Time.frameCount; }
			else if (y is Coroutine c) co.waitFor = c;
			else if (y is IEnumerator e) co.waitFor = StartCoroutine(co.owner, e);
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
				if (co.endOfFrame != endOfFrame || co.resumeFrame > Time.frameCount) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.waitUntil > 0 && Time.time < co.waitUntil - 1e-5f) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- destruction ----

		internal static void Destroy(Object obj, float delay)
		{
			if (Object.IsNull(obj)) return;
			pendingDestroy.Add((obj, Time.time + delay));
		}

		static void ProcessDestroy()
		{
			List<(Object obj, float at)> due = pendingDestroy.Where(p => p.at <= Time.time + 1e-5f).ToList();
			pendingDestroy.RemoveAll(p => p.at <= Time.time + 1e-5f);
			foreach ((Object obj, float at) in due) DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) DestroyComponent(c);
				go.destroyed = true;
				go.transform.parentT?.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Component c) {
				// Destroying a Transform removes its whole GameObject in this stub, while Unity
				// refuses and logs an error.
				if (c is Transform) DestroyNow(c.gameObject);
				else { DestroyComponent(c); c.owner.components.Remove(c); }
			} else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb && mb.awoken && c.owner.inScene) {
				if (mb.isEnabled && mb.owner.activeInHierarchy) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
				StopCoroutines(mb);
			}
			c.destroyed = true;
			behaviours.Remove(c as MonoBehaviour);
		}

		static int pendingLevel = -1;

		/// <summary>Application.LoadLevel: at the end of the frame, everything not kept goes, the host builds the scene, OnLevelWasLoaded follows.</summary>
		internal static void LoadLevel(int level) { pendingLevel = level; }

		static void ProcessLoad()
		{
			int level = pendingLevel;
			if (level < 0) return;
			pendingLevel = -1;
			foreach (GameObject go in SceneObjects()) if (go.transform.parent == null && !go.kept) DestroyNow(go);
			Application.loadedLevel = level;
			SceneBuilder(level);
			Broadcast("OnLevelWasLoaded", level, true);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, bool template = false)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// An Object that is neither a GameObject nor a Component comes back as itself here,
			// unlike Unity, whose Instantiate returns a new copy.
			if (src == null) return original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<(Component from, Component to)> pairs = new List<(Component, Component)>();
			GameObject copy = CopyTree(src, null, map, pairs, template);
			foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!template) foreach ((Component from, Component to) in pairs) {
				if (to is MonoBehaviour mb) Created(mb, false);
			}
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs, bool template)
		{
			GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name, template);
			go.tag = src.tag; go.layer = src.layer; go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				Component n = NewComponent(c.GetType(), go);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map, pairs, template);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
			bool script = from is MonoBehaviour;
			foreach (FieldInfo f in Fields(from.GetType())) {
				if (script && !Serialized(f)) continue;
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			// A Material in a field gets a new copy for each clone here, while Unity's Instantiate
			// keeps the reference to the same material.
			if (v is Material mat) return new Material(mat);
			if (v is Object) return map.TryGetValue(v, out object m) ? m : v;
			if (v is Array a) {
				Array n = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			// Lists and other non-Object reference values end up shared by the original and the
			// copy here, while Unity gives the copy its own deserialized values.
			return v;
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsNotSerialized && !f.IsInitOnly) yield return f;
				}
			}
		}

		static bool Serialized(FieldInfo f) => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

		// ---- the scene's field placeholders ----

		static int fillDepth;

		/// <summary>
		/// Unity leaves unassigned fields null, but here a null serialized GameObject or component
		/// field, or a null array element, is filled. It gets a child built from the Resources
		/// prefab "scene/" plus the field name, or a blank child if there is no prefab, nested at
		/// most four levels deep.
		/// </summary>
		internal static void FillSceneFields(MonoBehaviour mb)
		{
			if (fillDepth > 3) return;
			fillDepth++;
			try {
				List<(string field, int index, GameObject go, string[] holds)> made = new List<(string, int, GameObject, string[])>();
				foreach (FieldInfo f in Fields(mb.GetType())) {
					if (!Serialized(f)) continue;
					Type t = f.FieldType;
					if (t.IsArray && IsSceneType(t.GetElementType())) {
						Array a = (Array)f.GetValue(mb);
						if (a == null) continue;
						for (int i = 0; i < a.Length; i++) if (Object.IsNull((Object)a.GetValue(i))) a.SetValue(SceneObject(f.Name, t.GetElementType(), mb.owner, made, i), i);
					} else if (IsSceneType(t) && Object.IsNull((Object)f.GetValue(mb))) {
						f.SetValue(mb, SceneObject(f.Name, t, mb.owner, made));
					}
				}
				// Once all are filled: the fields that a filled object's prefab holds go under it.
				foreach ((string _, int _, GameObject parent, string[] holds) in made) {
					if (holds == null) continue;
					foreach ((string field, int index, GameObject go, string[] _) in made) if (Holds(holds, field, index)) go.transform.SetParent(parent.transform, false);
				}
			} finally { fillDepth--; }
		}

		/// <summary>Whether a holds line names the field, or, for an array's element (index 0 or more), holds "field:n" with n up to its index.</summary>
		static bool Holds(string[] holds, string field, int index) =>
			holds.Any(h => h == field || index >= 0 && h.StartsWith(field + ":") && index >= int.Parse(h.Substring(field.Length + 1)));

		static bool IsSceneType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

		static Object SceneObject(string field, Type type, GameObject owner, List<(string, int, GameObject, string[])> made, int index = -1)
		{
			GameObject go;
			string[] holds = null;
			Object prefab = Resources.Load("scene/" + field);
			// A script's field is filled only from its scene prefab: a blank object would run no scene's script.
			if (!(prefab is GameObject) && typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
			if (prefab is GameObject p) {
				go = (GameObject)Clone(p, null, null, owner.transform.root.gameObject.template);
				go.name = field;
				Prefab.holds.TryGetValue(p, out holds);
			} else go = new GameObject(field, owner.transform.root.gameObject.template);
			go.transform.SetParent(owner.transform, false);
			made.Add((field, index, go, holds));
			if (type == typeof(GameObject)) return go;
			return go.GetComponent(type) ?? go.AddComponent(type);
		}
	}

	public static partial class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Advances by the frame time, not by the wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }
		internal static float fixedAccumulator;
		internal static void Reset() { time = 0; deltaTime = 0; realtimeSinceStartup = 0; frameCount = 0; fixedAccumulator = 0; fixedDeltaTime = Engine.FrameTime; }
		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	public static partial class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Fixed at false, so it never shows Unity's true while a load is under way.
		/// </summary>
		public static bool isLoadingLevel => false;
		public static bool isPlaying => true;
		/// <summary>Host side: set by Quit.</summary>
		public static bool quitting { get; internal set; }
		public static void LoadLevel(int level) => Engine.LoadLevel(level);
		/// <summary>
		/// Only sets quitting and broadcasts OnApplicationQuit at once, and the program keeps
		/// running, whereas Unity ends the player.
		/// </summary>
		public static void Quit()
		{
			if (quitting) return;
			quitting = true;
			Engine.Broadcast("OnApplicationQuit");
		}
	}
}
