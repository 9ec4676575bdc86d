using System;
using UnityEngine;

/// <summary>
/// Pool of GameObjects (planes, effects, props, bombs, sounds): an ObjectPool handing out the
/// instances themselves. PrePopulate creates as many instances as it is asked for.
/// </summary>
public class GameObjectPool : ObjectPool<GameObject>
{
	public GameObjectPool(GameObject prefab, uint initialCapacity, Action<GameObject> initAction, bool setActiveRecursively)
		: base(prefab, initialCapacity, initAction, setActiveRecursively)
	{
	}
}
