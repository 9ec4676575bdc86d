// Test helper: each test starts from a fresh player (engine, game singletons, PlayerPrefs) and builds
// the objects of the scene it needs, as Unity and the scene's inspector would.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
	protected World()
	{
		Engine.Reset();
		ResetGameSingletons();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Guid.NewGuid() + ".json");
	}

	public void Dispose()
	{
		PlayerPrefs.DeleteAll();
		Assert.Empty(Engine.Exceptions);
	}

	static System.Collections.Generic.List<(FieldInfo field, object value)> statics;

	/// <summary>Puts the static fields of the game and the plug-ins back to their values at the start,
	/// as a new run of the player would have them.</summary>
	protected static void ResetGameSingletons()
	{
		if (statics == null)
		{
			statics = new System.Collections.Generic.List<(FieldInfo, object)>();
			foreach (Assembly a in new[] { typeof(LogoVeldaVia).Assembly, typeof(iTween).Assembly })
				foreach (Type type in a.GetTypes())
					for (Type t = type; t != null && t.Assembly == a && !t.ContainsGenericParameters; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly && !statics.Exists(x => x.field == f))
								statics.Add((f, f.GetValue(null)));
		}
		foreach ((FieldInfo field, object value) in statics)
			field.SetValue(null, value);
	}

	/// <summary>Creates a scene object with its components, sets their inspector fields, then wakes it.</summary>
	protected static GameObject Make(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}
}
