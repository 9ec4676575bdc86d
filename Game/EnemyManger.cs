using UnityEngine;

/// <summary>
/// 敌人数据: the enemy table, Resources/Data/enemy.json, by enemy type; the flag that lets the
/// enemy layer scroll; and the player planes' exit at the end of a level.
/// </summary>
public class EnemyManger
{
	private const string DATA_PATH = "Data/enemy";

	private static EnemyManger instance;
	private DataTable<EnemyData> _enemyDatas = new DataTable<EnemyData>();
	private bool _isScorllEnemy = true;

	public static EnemyManger getInstance()
	{
		if(instance == null)
		{
			instance = new EnemyManger();
		}
		return instance;
	}

	public void load()
	{
		_enemyDatas.load(DATA_PATH, data => data.type);
	}

	/// <summary>
	/// Null for a type the table does not hold.
	/// </summary>
	public EnemyData getEnemyData(int type)
	{
		return _enemyDatas.get(type);
	}

	public bool isScorllEnemy()
	{
		return _isScorllEnemy;
	}

	public void setIsScorllEnemy(bool isScroll)
	{
		_isScorllEnemy = isScroll;
	}

	/// <summary>
	/// 飞机出屏: each living player's spawn object (the plane's parent) flies off through its
	/// HeroOutScene, player two half a second after player one.
	/// </summary>
	public void PlayerPlaneOutScreen()
	{
		startOutScene(BJGameTools.getInstance().getPlayerOne(), 0f);
		startOutScene(BJGameTools.getInstance().getPlayerTwo(), 0.5f);
	}

	private void startOutScene(GameObject plane, float delayTime)
	{
		if(plane == null || plane.transform.parent == null)
			return;
		HeroOutScene outScene = plane.transform.parent.GetComponent<HeroOutScene>();
		if(outScene != null)
		{
			outScene.startOutscene(delayTime);
		}
	}
}
