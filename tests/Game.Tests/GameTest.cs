/*
 * Gives every test a fresh run of the game. Each test gets its own PlayerPrefs folder, set through
 * an environment variable. Restart clears the engine host and puts every static field of the
 * game's assembly back to a snapshot taken once, on the first call. Tests run one at a time
 * because they share these statics and the process environment. Dispose clears the host and
 * deletes the folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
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
	/// <summary>
	/// A new GUID per test instance keeps each test's saved data apart.
	/// </summary>
	protected readonly string prefsFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", prefsFolder);
		// PHONE_OFFLINE is cleared so every test starts with it unset.
		Environment.SetEnvironmentVariable("PHONE_OFFLINE", null);
		Restart();
	}

	/// <summary>The program starts again: saved data stays, everything in memory is gone.</summary>
	protected static void Restart()
	{
		EngineHost.Reset();
		EngineHost.LogWriter = null;
		// The snapshot is static and taken on the first Restart. RunClassConstructor forces each
		// static initializer to run, so the values captured are the initial ones.
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameData).Assembly.GetTypes())
				foreach (Type s in new[] { t, t.BaseType != null && t.BaseType.IsGenericType ? t.BaseType : null })
				{
					// A closed generic base type is included because its statics belong to that
					// constructed type. Open generics are skipped, since their fields cannot be
					// read.
					if (s == null || s.ContainsGenericParameters) continue;
					RuntimeHelpers.RunClassConstructor(s.TypeHandle);
					foreach (FieldInfo f in s.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral) initial[f] = Copy(f.GetValue(null));
				}
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial)
		{
			// Readonly fields cannot be reassigned, so readonly arrays get their initial contents
			// copied back in place. Other readonly fields are left as they are.
			if (!kv.Key.IsInitOnly) kv.Key.SetValue(null, Copy(kv.Value));
			else if (kv.Value is Array) Array.Copy((Array)kv.Value, (Array)kv.Key.GetValue(null), ((Array)kv.Value).Length);
		}
	}

	/// <summary>
	/// Const fields are not in this snapshot, since a literal field cannot be set.
	/// </summary>
	static Dictionary<FieldInfo, object> initial;

	static object Copy(object value)
	{
		// Arrays and generic lists are copied, so game code writing to a restored value does not
		// change the snapshot. The copy is shallow.
		if (value is Array) return ((Array)value).Clone();
		if (value is IList && value.GetType().IsGenericType)
		{
			IList list = (IList)Activator.CreateInstance(value.GetType());
			foreach (object o in (IList)value) list.Add(o);
			return list;
		}
		return value;
	}

	public void Dispose()
	{
		EngineHost.Reset();
		// The whole prefs folder is removed, including any activity file written during the test.
		if (Directory.Exists(prefsFolder)) Directory.Delete(prefsFolder, true);
	}
}
