using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game: its own PlayerPrefs folder, no objects, and the
/// game's static fields back to their initial values.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", prefsFolder);
		Restart();
	}

	/// <summary>The program starts again: saved data stays, everything in memory is gone.</summary>
	protected static void Restart()
	{
		EngineHost.Reset();
		EngineHost.LogWriter = null;
		foreach (Type t in typeof(GameData).Assembly.GetTypes())
			foreach (Type s in new[] { t, t.BaseType != null && t.BaseType.IsGenericType ? t.BaseType : null })
		{
			if (s == null || s.ContainsGenericParameters) continue;
			foreach (FieldInfo f in s.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (s.TypeInitializer != null) s.TypeInitializer.Invoke(null, null);
		}
	}

	public void Dispose()
	{
		EngineHost.Reset();
		if (Directory.Exists(prefsFolder)) Directory.Delete(prefsFolder, true);
	}
}
