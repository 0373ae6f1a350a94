// Stand-in for Unity's player loop (not Unity API): the host program and the tests drive the game
// through this class. One call to Frame() is one frame: input, Start, Update, Invoke, LateUpdate,
// deferred Destroy, then a level load if the scripts asked for one.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameStep = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		class Pending { public MonoBehaviour target; public string method; public float at; }
		static readonly List<Pending> invokes = new List<Pending>();
		static Touch[] nextTouches = new Touch[0];
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static string pendingLevel;

		/// <summary>Builds the objects of the named scene; Application.LoadLevel ends up here.</summary>
		public static Action<string> SceneBuilder;
		public static string CurrentScene { get; private set; }
		public static bool QuitRequested { get; set; }
		/// <summary>Exceptions thrown by the scripts: logged and kept, and the frame goes on, as in Unity.</summary>
		public static readonly List<string> Errors = new List<string>();
		public static Action<string> LogWriter = Console.WriteLine;

		internal static void Log(object message) { if (LogWriter != null) LogWriter(message == null ? "Null" : message.ToString()); }

		public static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
		}

		/// <summary>Active objects of that name, in creation order.</summary>
		public static List<GameObject> FindActive(string name)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in LiveObjects()) if (go.name == name && go.activeInHierarchy) found.Add(go);
			return found;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetTouches(params Touch[] touches) { nextTouches = touches; }
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in LiveObjects())
				if (!go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			Time.timeSinceLevelLoad = 0;
			CurrentScene = name;
			if (SceneBuilder != null) SceneBuilder(name);
		}

		public static void Frame()
		{
			// A pressed key counts as down and held for exactly the next frame and as up in the
			// frame after that; in Unity a real key stays held until it is released.
			Input.keysUp = new HashSet<KeyCode>(Input.keysDown);
			Input.keysDown = new HashSet<KeyCode>(nextKeys);
			Input.keysHeld = new HashSet<KeyCode>(nextKeys);
			nextKeys.Clear();
			Input.touches = nextTouches;
			nextTouches = new Touch[0];
			Time.frameCount++;
			Time.realtimeSinceStartup += FrameStep;

			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour b in all)
				if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in all)
				if (Runs(b) && b.started) Send(b, "Update");
			// Time advances only after every Update has run, so Update reads the previous frame's
			// Time.time, while Unity sets a frame's time before its Update.
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			for (int i = 0; i < invokes.Count; i++)
			{
				Pending p = invokes[i];
				if (p.target.destroyed) { invokes.RemoveAt(i--); continue; }
				if (p.at > Time.time) continue;
				invokes.RemoveAt(i--);
				Send(p.target, p.method);
			}
			foreach (MonoBehaviour b in all)
				if (Runs(b) && b.started) Send(b, "LateUpdate");

			for (int i = 0; i < destroys.Count; i++)
				if (destroys[i].Value <= Time.time) { Object o = destroys[i].Key; destroys.RemoveAt(i--); DestroyNow(o); }
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>OnApplicationFocus to every live script, as when the player leaves or returns.</summary>
		public static void SendFocus(bool focus)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.awoken && b.gameObject.activeInHierarchy) Send(b, "OnApplicationFocus", focus);
		}

		/// <summary>The physics engine's part: OnTriggerEnter/Exit to target's scripts with other's collider.</summary>
		public static void SendTrigger(GameObject target, GameObject other, bool enter)
		{
			Collider collider = other.GetComponent<Collider>();
			if (collider == null) throw new InvalidOperationException(other.name + " has no Collider");
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, enter ? "OnTriggerEnter" : "OnTriggerExit", collider);
		}

		/// <summary>Calls the named message on the script if it has one, private or not; true if it had.</summary>
		public static bool Send(MonoBehaviour target, string message, params object[] args)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null || m.GetParameters().Length != args.Length) continue;
				try { m.Invoke(target, args); }
				catch (TargetInvocationException e)
				{
					string error = target.GetType().Name + "." + message + " on " + target.name + ": " + e.InnerException;
					Errors.Add(error);
					Log("exception: " + error);
				}
				return true;
			}
			return false;
		}

		/// <summary>Awake for every script that has just come alive in go's tree.</summary>
		internal static void Wake(GameObject go)
		{
			if (go.isAsset || go.destroyed || !go.activeInHierarchy) return;
			List<MonoBehaviour> asleep = new List<MonoBehaviour>();
			foreach (GameObject o in Prefab.Tree(go))
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) asleep.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in asleep)
				if (!b.awoken && !b.destroyed) { b.awoken = true; Send(b, "Awake"); }
		}

		internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Pending { target = target, method = method, at = Time.time + delay });
		}

		internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (GameObject o in new List<GameObject>(Prefab.Tree(go)))
					foreach (Component c in o.components.ToArray()) DestroyNow(c);
				foreach (GameObject o in new List<GameObject>(Prefab.Tree(go))) o.destroyed = true;
				if (go.transform.parent != null) go.transform.SetParentKeepLocal(null);
				return;
			}
			Component component = obj as Component;
			if (component is MonoBehaviour && ((MonoBehaviour)component).awoken) Send((MonoBehaviour)component, "OnDestroy");
			obj.destroyed = true;
			if (component != null && !(component is Transform)) component.gameObject.components.Remove(component);
		}

		/// <summary>A new start of the program: no objects, time and input at zero, saved data read anew.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			destroys.Clear();
			invokes.Clear();
			Errors.Clear();
			nextTouches = new Touch[0];
			nextKeys.Clear();
			Input.touches = new Touch[0];
			Input.keysDown.Clear(); Input.keysUp.Clear(); Input.keysHeld.Clear();
			Input.acceleration = Vector3.zero;
			Time.frameCount = 0; Time.realtimeSinceStartup = 0; Time.timeSinceLevelLoad = 0; Time.time = 0; Time.timeScale = 1;
			pendingLevel = null; CurrentScene = null; QuitRequested = false; SceneBuilder = null;
			PlayerPrefs.Reload();
			AndroidJavaClass.activity = null;
		}
	}
}
