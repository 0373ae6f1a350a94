// Stand-in for Unity: PlayerPrefs, kept in memory, read from a file at first use and written by
// Save() and Application.Quit(). The file's folder is the environment variable UNITY_PREFS_DIR, so
// each run or test keeps its own (a folder under the user's local data when unset). A null key is
// the empty key, as Unity's native side reads a null string.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		internal static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "flight-game");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		internal static Dictionary<string, string> ReadFile(string file)
		{
			Dictionary<string, string> read = new Dictionary<string, string>();
			string path = Path.Combine(Folder, file);
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) read[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
				}
			return read;
		}

		internal static void WriteFile(string file, Dictionary<string, string> data)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in data) lines.Add(kv.Key + "\t" + kv.Value.Replace("\n", "\\n"));
			File.WriteAllLines(Path.Combine(Folder, file), lines);
		}

		static Dictionary<string, string> Values { get { return values ?? (values = ReadFile("playerprefs.txt")); } }

		/// <summary>Forgets what is in memory, so the next use reads the file again (a new start).</summary>
		internal static void Reload() { values = null; }

		public static void SetInt(string key, int value) { Values[key ?? ""] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key ?? ""] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key ?? ""] = value; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string s; int v;
			return Values.TryGetValue(key ?? "", out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue)
		{
			string s; float v;
			return Values.TryGetValue(key ?? "", out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string s;
			return Values.TryGetValue(key ?? "", out s) ? s : defaultValue;
		}

		public static void Save() { WriteFile("playerprefs.txt", Values); }
	}
}
