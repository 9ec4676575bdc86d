// Test helper: each test starts from a fresh player (engine, game singletons, PlayerPrefs) and builds
// the objects of the scene it needs, as Unity and the scene's inspector would.
using System;
using System.IO;
using System.Linq;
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

	/// <summary>The service SDK stand-ins, whose singletons hold a player's ids and answers.</summary>
	static readonly Type[] services = { typeof(BxPay), typeof(BXStatisticsManage), typeof(BXUmGameSdk) };

	/// <summary>Clears the static fields that hold the game's and the services' singletons and scene objects.</summary>
	protected static void ResetGameSingletons()
	{
		Assembly game = typeof(LogoVeldaVia).Assembly;
		foreach (Type type in game.GetTypes().Concat(services))
			for (Type t = type; t != null && (t.Assembly == game || services.Contains(t)) && !t.ContainsGenericParameters; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsValueType && f.FieldType != typeof(string)
						&& (f.FieldType.Assembly == t.Assembly || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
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
