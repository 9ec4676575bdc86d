/*
 * Enemy launcher that fires single shots in groups of _line, all aimed where the hero was at the
 * group's first shot. It can also swap in a different prefab for the last shot of each
 * _lastPrefabsNum-shot cycle. updateAutoFire picks the angle and prefab, and fire spawns and
 * launches one pooled bullet.
 */
using UnityEngine;

/// <summary>
/// 锁定发射器
/// </summary>
public class EnemyLLockDirection : EnemyLauncherLockHero 
{
	/// <summary>
	/// 一组发射的行数
	/// </summary>
	public int _line = 1;
	/// <summary>
	/// 发射行数计数器
	/// 当数值达到 line数值 时 置为0
	/// </summary>
	private int _lineCount;
	/// <summary>
	/// 临时锁定角度
	/// 只有在 计数器为0的时候才获得这个值
	/// </summary>
	private float _tempAngle;

	public int _lastPrefabsNum;
	private int _lastPrefabsCount;
	public GameObject _lastRowPrefabs;
	private string _lastRowPrefabsName;

	protected override void startBase()
	{
		if (_lastRowPrefabs)
			_lastRowPrefabsName = _lastRowPrefabs.name;
	}

	protected override void updateAutoFire()
	{
		if (isDie())
		{
			destroyLancher();
			return;
		}
		
		if (_lineCount >= _line)
			_lineCount = 0;
		
		// The aim is refreshed only when the group counter wraps to zero, so the rest of the group
		// follows the first shot's angle.
		if (_lineCount == 0)
			_tempAngle = BJGameTools.getInstance().getMinDistranceAngle(gameObject);
		
		if (_lastPrefabsCount >= _lastPrefabsNum)
			_lastPrefabsCount = 0;
		
		playFireAudio();
		
		// With _lastPrefabsNum 3, the third shot of each cycle uses _lastRowPrefabs if one is set;
		// with 0, the counter resets on every shot and this never matches.
		if (_lastPrefabsCount == _lastPrefabsNum - 1 && _lastRowPrefabs)
			fire(_lastRowPrefabsName);
		else
			fire(_bulletPrefabsName);
		
		_lineCount += 1;
		_lastPrefabsCount += 1;
	}

	public void fire(string prefabsName)
	{
		if(GameUpdate.isClearEnemyBulletFire())
			return;

		EnemyBulletStack st = EnemyFireManger.getInstance().getBulletFormPool( prefabsName , _bulletType , _thisTransform);
		if(st == null)
			return;

        st.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
        
		var bullet = st.getBulletBase ();
		if (bullet == null) {
			Debug.LogError("This Bullet not EnemyBulletBase");
			return;
		}

		SetBulletAtk(_thisTransform, bullet, 0);
		bullet.setAngle(_tempAngle);
		bullet.setSpeed(_bulletSpeed);
		bullet.beginTrachUpdate();
	}


}
