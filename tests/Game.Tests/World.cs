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
		iTween.isPause = false;
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Guid.NewGuid() + ".json");
	}

	public void Dispose()
	{
		PlayerPrefs.DeleteAll();
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>Clears the static fields that hold the game's singletons and scene objects.</summary>
	static void ResetGameSingletons()
	{
		Assembly game = typeof(LogoVeldaVia).Assembly;
		foreach (Type type in game.GetTypes())
			for (Type t = type; t != null && t.Assembly == game && !t.ContainsGenericParameters; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsValueType && f.FieldType != typeof(string)
						&& (f.FieldType.Assembly == game || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
						f.SetValue(null, null);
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
