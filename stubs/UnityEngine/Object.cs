// Stand-in for Unity: Object, GameObject, Component, Behaviour and MonoBehaviour, with Unity's
// lifecycle (Awake when alive, Start before the first Update, deferred Destroy, destroyed == null).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineHost.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Instantiate(original);
			GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
			if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		string objectTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			AttachComponent(new Transform());
			if (!asset) EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { activeSelf = value; EngineHost.Wake(this); } }
		public void SetActiveRecursively(bool state)
		{
			SetActiveFlags(state);
			EngineHost.Wake(this);
		}
		void SetActiveFlags(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveFlags(state);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}
		void Collect<T>(List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) if (c is T && !c.destroyed) found.Add((T)c);
			foreach (Transform child in transform.children) child.gameObject.Collect(found, includeInactive);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			AttachComponent(c);
			EngineHost.Wake(this);
			return c;
		}
		internal void AttachComponent(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (!isAsset && c is MonoBehaviour) EngineHost.behaviours.Add((MonoBehaviour)c);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }

		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Animation animation { get { return owner.animation; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { EngineHost.ScheduleInvoke(this, methodName, time); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		/// <summary>
		/// The seconds are dropped by this stub. Unity's WaitForSeconds keeps them, so a coroutine
		/// yielding it resumes after that much game time.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}

	public class AsyncOperation : YieldInstruction { }
}
