// Stand-in for Unity: Resources.Load reads the Resources folder beside the running program:
// name.txt gives a TextAsset, name.png a Texture2D, name.mat a blank Material and name.prefab a
// prefab in the plain text format of the project's DESIGN.md (an asset: not alive, no Awake).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(Folder, path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".txt")) asset = new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".png")) asset = Texture2D.FromPng(name, File.ReadAllBytes(file + ".png"));
			else if (File.Exists(file + ".mat")) asset = new Material { name = name };
			else if (File.Exists(file + ".prefab")) asset = Prefab.Parse(File.ReadAllLines(file + ".prefab"), path);
			else return null;
			loaded[path] = asset;
			return asset;
		}

		/// <summary>
		/// The body is empty in this stub, unlike Unity, which unloads the given asset from memory;
		/// here the asset stays in the load cache.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		/// <summary>
		/// This stub unloads nothing and returns a fresh AsyncOperation, unlike Unity, which frees
		/// loaded assets that are no longer referenced; nothing in this class ever removes an entry
		/// from the load cache.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	/// <summary>
	/// The plain text prefab: one line a GameObject ("name: Component Component key=value ..."),
	/// two spaces of indent a level. Public Component, GameObject and Transform fields are bound to
	/// the object of that name (field[0], field[1]... for arrays and lists).
	/// </summary>
	public static class Prefab
	{
		internal static GameObject Parse(string[] lines, string source)
		{
			List<GameObject> stack = new List<GameObject>();
			GameObject root = null;
			foreach (string raw in lines)
			{
				if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
				int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
				string line = raw.Trim();
				int colon = line.IndexOf(':');
				if (colon < 0) throw new FormatException(source + ": no ':' in \"" + line + "\"");
				GameObject go = new GameObject(line.Substring(0, colon).Trim(), true);
				if (depth == 0) { if (root != null) throw new FormatException(source + ": two roots"); root = go; }
				else go.transform.SetParentKeepLocal(stack[depth - 1].transform);
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go);
				foreach (string token in Tokens(line.Substring(colon + 1)))
				{
					int eq = token.IndexOf('=');
					if (eq < 0) go.AttachComponent((Component)Activator.CreateInstance(FindType(token, source), true));
					else Assign(go, token.Substring(0, eq), token.Substring(eq + 1), source);
				}
			}
			if (root == null) throw new FormatException(source + ": empty");
			Bind(root);
			return root;
		}

		static IEnumerable<string> Tokens(string s)
		{
			int i = 0;
			while (i < s.Length)
			{
				while (i < s.Length && s[i] == ' ') i++;
				if (i >= s.Length) yield break;
				System.Text.StringBuilder b = new System.Text.StringBuilder();
				bool quoted = false;
				for (; i < s.Length && (quoted || s[i] != ' '); i++)
				{
					if (s[i] == '"') quoted = !quoted;
					else b.Append(s[i]);
				}
				yield return b.ToString();
			}
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name, string source)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
			}
			throw new FormatException(source + ": no component type " + name);
		}

		static void Assign(GameObject go, string key, string value, string source)
		{
			Transform tr = go.transform;
			switch (key)
			{
				case "position": tr.position = (Vector3)Parse(typeof(Vector3), value); return;
				case "localPosition": tr.localPosition = (Vector3)Parse(typeof(Vector3), value); return;
				case "eulerAngles": tr.eulerAngles = (Vector3)Parse(typeof(Vector3), value); return;
				case "localScale": tr.localScale = (Vector3)Parse(typeof(Vector3), value); return;
				case "tag": go.tag = value; return;
				case "active": go.activeSelf = bool.Parse(value); return;
			}
			int dot = key.IndexOf('.');
			Component target = null;
			if (dot > 0) target = go.GetComponent(FindType(key.Substring(0, dot), source));
			else foreach (Component c in go.components) if (c is MonoBehaviour && c.GetType().Assembly != typeof(Object).Assembly) { target = c; break; }
			if (target == null) throw new FormatException(source + ": no component for " + key + " on " + go.name);
			string member = key.Substring(dot + 1);
			FieldInfo f = target.GetType().GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			PropertyInfo p = f == null ? target.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance) : null;
			if (f == null && p == null) throw new FormatException(source + ": no member " + key + " on " + go.name);
			if (f != null) f.SetValue(target, Parse(f.FieldType, value));
			else p.SetValue(target, Parse(p.PropertyType, value));
		}

		internal static object Parse(Type type, string value)
		{
			if (type == typeof(string)) return value;
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type.IsPrimitive) return Convert.ChangeType(float.Parse(value, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
			if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(value);
			if (type.IsArray)
			{
				Type e = type.GetElementType();
				string[] parts = value.Split(e.IsPrimitive || e == typeof(string) ? ',' : ';');
				Array a = Array.CreateInstance(e, parts.Length);
				for (int i = 0; i < parts.Length; i++) a.SetValue(Parse(e, parts[i]), i);
				return a;
			}
			string[] n = value.Split(',');
			float[] v = Array.ConvertAll(n, s => float.Parse(s, CultureInfo.InvariantCulture));
			if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
			if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
			if (type == typeof(Rect)) return new Rect(v[0], v[1], v[2], v[3]);
			if (type == typeof(Color)) return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1);
			if (type == typeof(Color32)) return new Color32((byte)v[0], (byte)v[1], (byte)v[2], (byte)(v.Length > 3 ? v[3] : 255));
			throw new FormatException("cannot read a " + type.Name + " from " + value);
		}

		/// <summary>
		/// Binds each empty public Component, GameObject or Transform field (and array or List of them)
		/// to the object named as the field: first among the component's descendants, then anywhere
		/// in the given trees. Used for prefabs, and by the host for the scenes it builds.
		/// </summary>
		public static void Bind(params GameObject[] roots)
		{
			Dictionary<string, List<GameObject>> all = new Dictionary<string, List<GameObject>>();
			foreach (GameObject root in roots) Index(root, all);
			foreach (GameObject root in roots)
			foreach (GameObject go in Tree(root))
				foreach (Component c in go.components)
				{
					if (c.GetType().Assembly == typeof(Object).Assembly) continue;
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						Type t = f.FieldType;
						object current = f.GetValue(c);
						if (IsReference(t))
						{
							if (current as Object == null)
							{
								Object found = Find(go, f.Name, t, all);
								if (found != null) f.SetValue(c, found);
							}
						}
						else if (t.IsArray && IsReference(t.GetElementType()))
						{
							Array a = current as Array;
							List<Object> items = Items(go, f.Name, t.GetElementType(), all);
							if (items.Count == 0) continue;
							if (a == null || a.Length < items.Count) { Array bigger = Array.CreateInstance(t.GetElementType(), items.Count); if (a != null) Array.Copy(a, bigger, a.Length); a = bigger; f.SetValue(c, a); }
							for (int i = 0; i < items.Count; i++) if (items[i] != null && a.GetValue(i) as Object == null) a.SetValue(items[i], i);
						}
						else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsReference(t.GetGenericArguments()[0]))
						{
							List<Object> items = Items(go, f.Name, t.GetGenericArguments()[0], all);
							if (items.Count == 0) continue;
							IList list = (IList)(current ?? Activator.CreateInstance(t));
							if (list.Count == 0) foreach (Object o in items) list.Add(o);
							f.SetValue(c, list);
						}
					}
				}
		}

		static bool IsReference(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

		static List<Object> Items(GameObject go, string field, Type type, Dictionary<string, List<GameObject>> all)
		{
			List<Object> items = new List<Object>();
			for (int i = 0; ; i++)
			{
				Object o = Find(go, field + "[" + i + "]", type, all);
				if (o == null) return items;
				items.Add(o);
			}
		}

		static Object Find(GameObject from, string name, Type type, Dictionary<string, List<GameObject>> all)
		{
			List<GameObject> named;
			if (!all.TryGetValue(name, out named)) return null;
			GameObject pick = null;
			foreach (GameObject candidate in named)
				if (candidate != from && IsUnder(candidate.transform, from.transform)) { pick = candidate; break; }
			if (pick == null) pick = named[0];
			if (type == typeof(GameObject)) return pick;
			return pick.GetComponent(type);
		}

		static bool IsUnder(Transform t, Transform ancestor)
		{
			for (Transform p = t.parent; p != null; p = p.parent) if (p == ancestor) return true;
			return false;
		}

		static void Index(GameObject root, Dictionary<string, List<GameObject>> all)
		{
			foreach (GameObject go in Tree(root))
			{
				List<GameObject> list;
				if (!all.TryGetValue(go.name, out list)) all[go.name] = list = new List<GameObject>();
				list.Add(go);
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children)
				foreach (GameObject go in Tree(child.gameObject)) yield return go;
		}
	}
}
