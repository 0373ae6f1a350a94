using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host: does the part of Unity and of the phone. It builds the objects of each scene the
/// scripts load, runs frames, and turns typed commands into input.
/// </summary>
public static class Host
{
	/// <summary>Scene builders by scene name; each builds that scene's objects.</summary>
	public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
	{
		{ "1.PlaneShow", MenuScene.Build },
		{ "5.Loading", PreviewScenes.BuildLoading },
		{ "2.TaskPreview", PreviewScenes.BuildTaskPreview },
		{ "TempButton", PreviewScenes.BuildLevelList },
		{ "test", PreviewScenes.BuildAirportDistances },
		{ "4.level1", FlightScenes.Passenger },
		{ "3.level2", BattleScene.Build },
	};

	public static void Start(string scene)
	{
		EngineHost.SceneBuilder = name =>
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build)) throw new InvalidOperationException("no scene " + name);
			build();
		};
		EngineHost.LoadScene(scene);
	}

	/// <summary>Runs one command line and returns what it prints.</summary>
	public static string Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		switch (words[0])
		{
			case "frames": EngineHost.Frames(int.Parse(words[1])); return "";
			case "touch": return Touch(words[1]);
			case "key":
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				EngineHost.Frames(2);
				return "";
			case "focus": EngineHost.SendFocus(bool.Parse(words[1])); EngineHost.Frame(); return "";
			case "tilt":
				string[] xy = words[1].Split(',');
				EngineHost.SetAcceleration(new Vector3(Float(xy[0]), Float(xy[1]), 0));
				return "";
			case "trigger":
				GameObject target = Find(words[2]), other = Find(words[3]);
				if (target == null || other == null) return "no active object " + (target == null ? words[2] : words[3]);
				EngineHost.SendTrigger(target, other, words[1] == "enter");
				EngineHost.Frame();
				return "";
			case "drag":
				if (words[1].Contains(",")) return Drag(Point(words[1]), Point(words[2]));
				string[] to = words[2].Split(',');
				return Drag(words[1], new Vector2(Float(to[0]), Float(to[1])), words.Length > 3 ? int.Parse(words[3]) : 1);
			case "tap":
				string[] at = words[1].Split(',');
				return Tap(new Vector2(Float(at[0]) * Screen.width, Float(at[1]) * Screen.height));
			case "look": return Look();
			case "state": return State();
			case "quit": Application.Quit(); return "";
		}
		return "unknown command: " + words[0];
	}

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>"x,y" in screen fractions, as pixels.</summary>
	static Vector2 Point(string s)
	{
		string[] xy = s.Split(',');
		return new Vector2(Float(xy[0]) * Screen.width, Float(xy[1]) * Screen.height);
	}

	/// <summary>A finger down at from, moved to to over ten frames, then lifted.</summary>
	public static string Drag(Vector2 from, Vector2 to)
	{
		EngineHost.SetTouches(new Touch(from, TouchPhase.Began));
		EngineHost.Frame();
		for (int i = 1; i <= 10; i++)
		{
			EngineHost.SetTouches(new Touch(Vector2.Lerp(from, to, i / 10f), TouchPhase.Moved));
			EngineHost.Frame();
		}
		EngineHost.SetTouches(new Touch(to, TouchPhase.Ended));
		EngineHost.Frame();
		EngineHost.Frame();
		return "";
	}

	/// <summary>The last active object of that name; "name#N" picks the N-th (from 0, in creation order).</summary>
	static GameObject Find(string name)
	{
		int hash = name.LastIndexOf('#'), index;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index))
		{
			List<GameObject> some = EngineHost.FindActive(name.Substring(0, hash));
			return index < some.Count ? some[index] : null;
		}
		List<GameObject> found = EngineHost.FindActive(name);
		return found.Count > 0 ? found[found.Count - 1] : null;
	}

	/// <summary>
	/// A finger down on the centre of the active GUITexture of that name (a stick, a lever), slid
	/// to the screen point (0..1), held there for the given frames, then lifted.
	/// </summary>
	public static string Drag(string name, Vector2 to, int frames)
	{
		GameObject go = Find(name);
		if (go == null || go.guiTexture == null) return "no active picture " + name;
		Rect inset = go.guiTexture.pixelInset;
		Vector2 from = new Vector2(go.transform.position.x * Screen.width + inset.x + inset.width / 2, go.transform.position.y * Screen.height + inset.y + inset.height / 2);
		Vector2 end = new Vector2(to.x * Screen.width, to.y * Screen.height);
		EngineHost.SetTouches(new Touch(from, TouchPhase.Began));
		EngineHost.Frame();
		// In steps of at most 16 pixels, as a finger slides, so the picture followed stays under it.
		int steps = Mathf.Max(1, Mathf.CeilToInt(Vector2.Distance(from, end) / 16));
		for (int i = 1; i <= steps; i++)
		{
			EngineHost.SetTouches(new Touch(Vector2.Lerp(from, end, (float)i / steps), TouchPhase.Moved));
			EngineHost.Frame();
		}
		for (int i = 1; i < frames; i++)
		{
			EngineHost.SetTouches(new Touch(end, TouchPhase.Stationary));
			EngineHost.Frame();
		}
		EngineHost.SetTouches(new Touch(end, TouchPhase.Ended));
		EngineHost.Frame();
		return "";
	}

	/// <summary>A finger down then up on that screen point (pixels), wherever it falls.</summary>
	public static string Tap(Vector2 point)
	{
		EngineHost.SetTouches(new Touch(point, TouchPhase.Began));
		EngineHost.Frame();
		EngineHost.SetTouches(new Touch(point, TouchPhase.Ended));
		EngineHost.Frame();
		EngineHost.Frame();
		return "";
	}

	/// <summary>
	/// A finger down then up on the centre of the active Button of that name, or else labelled so by
	/// its GUIText; with no such Button, on the spot where the main camera shows the active object of
	/// that name (a plane model).
	/// </summary>
	public static string Touch(string name)
	{
		Button button = null;
		foreach (GameObject go in EngineHost.FindActive(name))
			if (go.GetComponent<Button>() != null) button = go.GetComponent<Button>();
		if (button == null)
			foreach (GameObject go in EngineHost.LiveObjects())
				if (go.activeInHierarchy && go.GetComponent<Button>() != null && go.guiText != null && go.guiText.text == name) button = go.GetComponent<Button>();
		if (button == null)
		{
			GameObject shown = Find(name);
			if (shown == null || shown.renderer == null || Camera.main == null) return "no active button " + name;
			Vector3 spot = Camera.main.WorldToScreenPoint(shown.transform.position);
			return Tap(new Vector2(spot.x, spot.y));
		}
		Rect cam = button.BtCamera != null ? button.BtCamera.rect : new Rect(0, 0, 1, 1);
		Vector3 p = button.transform.position;
		Rect inset = button.guiTexture.pixelInset;
		float x0 = (cam.x + p.x * cam.width) * Screen.width, y0 = (cam.y + p.y * cam.height) * Screen.height;
		Vector2 centre = new Vector2(
			(x0 * button.leftScale + (x0 + inset.width) * button.rightScale) / 2 + inset.x,
			(y0 * button.bottomScale + (y0 + inset.height) * button.topScale) / 2 + inset.y);
		return Tap(centre);
	}

	/// <summary>The stand-in for the screen: texts of the active GUITexts, names of the active Buttons.</summary>
	public static string Look()
	{
		StringBuilder texts = new StringBuilder(), buttons = new StringBuilder();
		foreach (GameObject go in EngineHost.LiveObjects())
		{
			if (!go.activeInHierarchy) continue;
			GUIText text = go.guiText;
			if (text != null && text.enabled && text.text.Length > 0) texts.Append(go.name).Append(": ").Append(text.text.Replace("\n", " ")).Append('\n');
			if (go.GetComponent<Button>() != null) buttons.Append(buttons.Length > 0 ? " " : "").Append(go.name);
		}
		return texts + "buttons: " + buttons;
	}

	public static string State()
	{
		return string.Format("state={0} scene={1} gold={2} money={3} energy={4} level={5} exp={6}",
			GameState.state, EngineHost.CurrentScene, GameData.gold, GameData.money, GameData.currentEnergy, GameData.player_level, GameData.exp);
	}

	/// <summary>A scene object, made inactive so that every Awake of the scene runs when it is switched on.</summary>
	public static GameObject Root(List<GameObject> scene, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		foreach (Type t in components) go.AddComponent(t);
		scene.Add(go);
		return go;
	}

	/// <summary>A child object under parent, with its components.</summary>
	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>Wires the fields by name (as prefabs are), then switches every scene object on.</summary>
	public static void Activate(List<GameObject> scene)
	{
		Prefab.Bind(scene.ToArray());
		foreach (GameObject go in scene) go.active = true;
	}
}
