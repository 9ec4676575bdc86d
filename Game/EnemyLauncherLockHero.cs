using UnityEngine;
using BJFramework;
/// <summary>
/// Enemy launcher lock hero.
/// 锁定Hero当前位置方向
/// 发射
/// </summary>
public class EnemyLauncherLockHero : EnemyLauncherBase
{
	protected override void startBase() {
		
	}
	
	protected override void updateBase() {

	}
	
	/// <summary>
	/// Fire
	/// </summary>
	public override void fire() {	
		// Logs an error because it must not be called; the turret fires from its state hooks.
		Debug.LogError("Use EnemyLauncherLockHero.fire ?");
	}
	
}
