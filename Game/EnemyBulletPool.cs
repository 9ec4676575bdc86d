using System;
using UnityEngine;

/// <summary>
/// Pool of enemy bullets (an ObjectPool of EnemyBulletStack). A returned bullet has all its
/// behaviours switched off, so the next Spawn runs only the one setBulletEnabled picks.
/// </summary>
public class EnemyBulletPool : ObjectPool<EnemyBulletStack>
{
	public EnemyBulletPool(GameObject prefab, uint initialCapacity, Action<GameObject> initAction, bool setActiveRecursively)
		: base(prefab, initialCapacity, initAction, setActiveRecursively)
	{
	}

	public override bool Destroy(EnemyBulletStack obj)
	{
		obj.disableAllBullet();
		return base.Destroy(obj);
	}
}
