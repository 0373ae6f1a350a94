// Stand-in for Unity: cameras, GUI elements, renderers, materials, meshes, colliders, animation,
// audio and particles. Nothing is drawn or simulated; each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60;
		public float aspect = 1.5f;
		public float[] layerCullDistances = new float[32];

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.LiveObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null && go.camera.enabled) return go.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		/// <summary>A plain pinhole projection: x, y in pixels, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = 0.5f * Screen.height / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (Mathf.Abs(p.z) < 1e-6f) p.z = 1e-6f;
			// Projects onto the whole screen and ignores rect and aspect. Unity maps into the
			// camera's pixelRect through its projection matrix, so viewport cameras give other
			// numbers there.
			return new Vector3(Screen.width * 0.5f + p.x / p.z * f, Screen.height * 0.5f + p.y / p.z * f, p.z);
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		/// <summary>Reads the size from a PNG's header; the pixels are not needed by a stand-in renderer.</summary>
		internal static Texture2D FromPng(string name, byte[] png)
		{
			Texture2D t = new Texture2D();
			t.name = name;
			if (png.Length >= 24)
			{
				t.width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
				t.height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
			}
			return t;
		}

		/// <summary>A valid, fully transparent PNG of the given size.</summary>
		internal static byte[] BlankPng(int width, int height)
		{
			System.IO.MemoryStream raw = new System.IO.MemoryStream();
			using (System.IO.Compression.ZLibStream z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			System.IO.MemoryStream png = new System.IO.MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(System.IO.Stream s, string type, byte[] data)
		{
			byte[] n = new byte[4];
			BigEndian(n, 0, data.Length);
			s.Write(n, 0, 4);
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			s.Write(body, 0, body.Length);
			uint crc = 0xffffffff;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(n, 0, (int)~crc);
			s.Write(n, 0, 4);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : new Color(1, 1, 1, 1);
		}
		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class Renderer : Component
	{
		bool isEnabled = true;
		Material[] shared = new Material[] { new Material() };
		bool instanced;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public Material sharedMaterial { get { return shared[0]; } set { shared[0] = value; } }
		public Material[] sharedMaterials { get { return shared; } set { shared = value; } }
		/// <summary>As in Unity, the first use gives this renderer its own copy of the material.</summary>
		public Material material
		{
			get { if (!instanced) { shared[0] = shared[0].Copy(); instanced = true; } return shared[0]; }
			set { shared[0] = value; instanced = true; }
		}
		/// <summary>World box of the object's mesh (a unit box without one), scaled as the object.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				Vector3 size = Vector3.one;
				if (filter != null && filter.sharedMesh.vertices.Length > 0) { filter.sharedMesh.RecalculateBounds(); size = filter.sharedMesh.bounds.size; }
				for (Transform t = transform; t != null; t = t.parent) size = Vector3.Scale(size, t.localScale);
				// The box is centred on the transform's position and ignores rotation and the
				// mesh's own centre. Unity's bounds is the world-space box around the rotated
				// mesh.
				return new Bounds { center = transform.position, size = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)) };
			}
		}
		/// <summary>Seen when enabled, active and inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (!isEnabled || !gameObject.activeInHierarchy || cam == null) return false;
				Vector3 p = cam.WorldToScreenPoint(transform.position);
				// Only the object's pivot is tested, and only against the main camera's view.
				// Unity counts a renderer visible when its bounds are seen by any camera.
				return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
			}
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Bounds bounds;
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 min = vertices[0], max = vertices[0];
			foreach (Vector3 v in vertices)
			{
				min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
				max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
			}
			bounds.center = (min + max) * 0.5f;
			bounds.size = max - min;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh = new Mesh();
		/// <summary>
		/// Returns the shared mesh itself, so edits through mesh reach sharedMesh. Unity's mesh
		/// getter first gives the filter its own copy.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	/// <summary>No contacts are computed: OnTriggerEnter/Exit come from the host (EngineHost.SendTrigger).</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Triggers are the default in this stub; a Unity collider starts with isTrigger false.
		/// </summary>
		public bool isTrigger = true;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float time, weight, length = 1, speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name makes a new state here; Unity's indexer gives null for a clip
				// that is not in the component.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		/// <summary>
		/// Any name plays and returns true here; Unity returns false and plays nothing when no clip
		/// has that name.
		/// </summary>
		public bool Play(string name) { Stop(); AnimationState s = this[name]; s.enabled = true; s.time = 0; s.weight = 1; return true; }
		public void Stop() { foreach (AnimationState s in states.Values) Stop(s.name); }
		public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0; }
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0, 0) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	/// <summary>Cubic Hermite between keys, with each key's tangents, held flat outside them, as Unity.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (time > b.time) continue;
				float dt = b.time - a.time, t = dt > 0 ? (time - a.time) / dt : 1, t2 = t * t, t3 = t2 * t;
				return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
					+ (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		public float volume = 1;
		public bool loop;
		public void Play() { isPlaying = true; isPaused = false; }
		public void Stop() { isPlaying = false; isPaused = false; }
		public void Pause() { if (isPlaying) { isPlaying = false; isPaused = true; } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
