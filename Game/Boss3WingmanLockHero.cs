using UnityEngine;

/// <summary>
/// 第三关Boss僚机被击毁后: EnemyWingmanControl.showBlast enables it (it starts disabled); it leaves the
/// rotating core, aims at the nearest hero and rams it, with EnemyLockCollision's aim (state 5) and
/// ram (state 8).
/// </summary>
public class Boss3WingmanLockHero : EnemyLockCollision
{
	void OnEnable()
	{
		iTween.Stop(gameObject);
		transform.parent = BJGameTools.getInstance().getControlGame().transform;
		changeState(STATE_PREPAER_BATTLE_2);
	}

	//飞出屏幕后删除
	public override void destroyPlane()
	{
		Destroy(gameObject);
	}

	// The wingman's fly-in and attack scripts send these by name to the whole object; the ram has
	// no tween of its own to answer them.
	public override void iTweenStart()
	{
	}

	public override void inSceneEnd()
	{
	}
}
