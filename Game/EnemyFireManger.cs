using UnityEngine;

/// <summary>
/// 敌人子弹管理: takes enemy bullets from the game's pool (GamePool.InitializeEnemyBullet100),
/// the way HeroFireManger does for the heroes.
/// </summary>
public class EnemyFireManger
{
	private static EnemyFireManger instance;

	public static EnemyFireManger getInstance()
	{
		if(instance == null)
		{
			instance = new EnemyFireManger();
		}
		return instance;
	}

	/// <summary>
	/// A bullet of the pool whose prefab name contains name, at pos with no rotation, running the
	/// behaviour of type; null when no pool matches.
	/// </summary>
	public EnemyBulletStack getBulletFormPool(string name, buttle_type type, Vector3 pos)
	{
		return GameUpdate.gamePool.InitializeEnemyBullet100(name, type, pos);
	}

	/// <summary>
	/// The same, at the launcher's position and rotation: bullets that turn by their angle from
	/// their current rotation fly relative to the launcher.
	/// </summary>
	public EnemyBulletStack getBulletFormPool(string name, buttle_type type, Transform at)
	{
		EnemyBulletStack bullet = getBulletFormPool(name, type, at.position);
		if(bullet != null)
		{
			bullet.transform.rotation = at.rotation;
		}
		return bullet;
	}

	/// <summary>
	/// The live pooled bullet hit is, or null when hit is no enemy bullet in play.
	/// </summary>
	public static EnemyBulletStack getBulletBaseFormEnable(GameObject hit)
	{
		EnemyBulletStack bullet = hit.GetComponent<EnemyBulletStack>();
		if(bullet != null && bullet.gameObject.activeInHierarchy && bullet.getBulletBase() != null)
		{
			return bullet;
		}
		return null;
	}
}
