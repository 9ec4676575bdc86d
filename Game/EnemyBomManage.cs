using UnityEngine;

/// <summary>
/// 敌人死亡爆炸: the pooled explosion named after the enemy's skeleton, where the enemy is.
/// EnemyDieEffect returns it to the pool when its animation ends.
/// </summary>
public class EnemyBomManage
{
	private static EnemyBomManage instance;

	public static EnemyBomManage getInstance()
	{
		if(instance == null)
		{
			instance = new EnemyBomManage();
		}
		return instance;
	}

	public void instantiateEnemyBomByName(string skeletonDataName, GameObject enemy)
	{
		GameObject bom = GameUpdate.gamePool.InitializeEnemyDieEffectObjs(skeletonDataName);
		if(bom == null)
			return;
		GameObject effectGround = BJGameTools.getInstance().getEffectGround();
		if(effectGround != null)
		{
			bom.transform.parent = effectGround.transform;
		}
		bom.transform.position = enemy.transform.position;
	}
}
