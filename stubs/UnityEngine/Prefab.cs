// Stand-in for the Unity engine: reads a placeholder prefab (Resources/<path>.prefab), a text file:
//   name X | tag X | layer N | active false | TypeName field=value ... | child Name ... end
//   | holds field ... (a scene object's prefab: the owner's scene fields, filled with it, that sit under it;
//   field:n holds an array field's elements from index n on)
// Values: numbers, true/false, "text", vectors 1,2,3, @path (Resources.Load), #child (an object of this prefab).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	static class Prefab
	{
		/// <summary>A prefab's "holds" line: the names of the owner's scene fields that go under its copy.</summary>
		internal static ConditionalWeakTable<GameObject, string[]> holds = new ConditionalWeakTable<GameObject, string[]>();

		internal static GameObject Parse(string file, string name)
		{
			GameObject root = new GameObject(name, true);
			Stack<GameObject> open = new Stack<GameObject>();
			open.Push(root);
			List<(Component c, string field, string value)> sets = new List<(Component, string, string)>();
			foreach (string raw in File.ReadAllLines(file)) {
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				List<string> words = Regex.Matches(line, "\\S+=\"[^\"]*\"|\"[^\"]*\"|\\S+").Select(m => m.Value).ToList();
				GameObject go = open.Peek();
				string rest = words.Count > 1 ? Unquote(words[1]) : "";
				switch (words[0]) {
				case "name": go.name = rest; break;
				case "tag": go.tag = rest; break;
				case "layer": go.layer = int.Parse(rest); break;
				case "active": go.active = bool.Parse(rest); break;
				case "holds": holds.AddOrUpdate(root, words.Skip(1).ToArray()); break;
				case "child":
					GameObject child = new GameObject(rest, true);
					child.transform.SetParent(go.transform, false);
					open.Push(child);
					break;
				case "end": open.Pop(); break;
				default:
					Type type = FindType(words[0]) ?? throw new InvalidDataException(file + ": no type " + words[0]);
					Component c = type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? Engine.NewComponent(type, go);
					foreach (string w in words.Skip(1)) {
						int eq = w.IndexOf('=');
						sets.Add((c, w.Substring(0, eq), w.Substring(eq + 1)));
					}
					break;
				}
			}
			foreach ((Component c, string field, string value) in sets) Set(c, field, value, root);
			foreach (MonoBehaviour mb in All(root).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) Engine.FillSceneFields(mb);
			return root;
		}

		static IEnumerable<GameObject> All(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(t => All(t.gameObject)));

		static string Unquote(string s) => s.Length >= 2 && s.StartsWith("\"") ? s.Substring(1, s.Length - 2) : s;

		static Dictionary<string, Type> types;
		internal static Type FindType(string name)
		{
			if (types == null) {
				types = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
					Type[] ts;
					try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
					foreach (Type t in ts) if (typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
				}
			}
			if (!types.TryGetValue(name, out Type found)) { types = null; return null; }
			return found;
		}

		static void Set(Component c, string field, string value, GameObject root)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = null; PropertyInfo p = null;
			for (Type t = c.GetType(); t != null && f == null && p == null; t = t.BaseType) {
				f = t.GetField(field, flags | BindingFlags.DeclaredOnly);
				if (f == null) p = t.GetProperty(field, flags | BindingFlags.DeclaredOnly);
			}
			Type type = f?.FieldType ?? p?.PropertyType ?? throw new InvalidDataException(c.GetType().Name + " has no " + field);
			object v = Value(Unquote(value), type, root);
			if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
		}

		static object Value(string s, Type type, GameObject root)
		{
			if (type.IsArray) {
				Type e = type.GetElementType();
				string[] parts = s.Split(',');
				Array a = Array.CreateInstance(e, parts.Length);
				for (int i = 0; i < parts.Length; i++) a.SetValue(Value(parts[i], e, root), i);
				return a;
			}
			if (s.StartsWith("@")) {
				Object o = Resources.Load(s.Substring(1));
				return type == typeof(GameObject) || !(o is GameObject g) ? o : g.GetComponent(type);
			}
			if (s.StartsWith("#")) {
				GameObject go = All(root).First(g => g.name == s.Substring(1));
				return type == typeof(GameObject) ? go : go.GetComponent(type);
			}
			if (type == typeof(Vector3) || type == typeof(Vector2)) {
				float[] n = s.Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				Vector3 v = new Vector3(n[0], n.Length > 1 ? n[1] : 0, n.Length > 2 ? n[2] : 0);
				return type == typeof(Vector2) ? (object)(Vector2)v : v;
			}
			if (type.IsEnum) return Enum.Parse(type, s);
			return Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
