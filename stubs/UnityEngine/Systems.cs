// Stand-in for Unity: Time, Input, Screen, Application, Debug, Random and Physics. The host sets
// the input and screen through EngineHost; everything else does what Unity's does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1;
		/// <summary>
		/// This is a fixed step from EngineHost times the time scale, unlike Unity, where deltaTime
		/// is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FrameStep * scale; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		internal static float time;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119 }

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		static Vector3 lastMouse;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>As on a phone, the mouse follows the first touch.</summary>
		public static Vector3 mousePosition { get { if (touches.Length > 0) lastMouse = touches[0].position; return lastMouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touches.Length > 0 && (touches[0].phase == TouchPhase.Ended || touches[0].phase == TouchPhase.Canceled); }
		public static bool GetMouseButton(int button) { return button == 0 && touches.Length > 0; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static Vector3 acceleration { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// This is always Android, unlike Unity, which reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		/// <summary>As Unity, PlayerPrefs are written when the application quits.</summary>
		public static void Quit() { EngineHost.QuitRequested = true; PlayerPrefs.Save(); }

		/// <summary>Writes a blank PNG of the screen's size: the renderer is a stand-in.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(PlayerPrefs.Folder, filename);
			System.IO.File.WriteAllBytes(path, Texture2D.BlankPng(Screen.width, Screen.height));
			Debug.Log("screenshot written: " + path);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// This is always false, unlike Unity, which gives true in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { EngineHost.Log(message); }
		public static void LogWarning(object message) { EngineHost.Log("warning: " + message); }
		public static void LogError(object message) { EngineHost.Log("error: " + message); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1);
				return v;
			}
		}
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	/// <summary>No physics is simulated: rays hit nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
