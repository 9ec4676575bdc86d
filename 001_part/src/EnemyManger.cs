using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 敌人数据: the enemy table, Resources/Data/enemy.json, by enemy type; the flag that lets the
/// enemy layer scroll; and the player planes' exit at the end of a level.
/// </summary>
public class EnemyManger
{
	private const string DATA_PATH = "Data/enemy";

	private static EnemyManger instance;
	private Dictionary<int, EnemyData> _enemyDatas;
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
		if(_enemyDatas != null)
			return;
		_enemyDatas = new Dictionary<int, EnemyData>();
		TextAsset text = (TextAsset)Resources.Load(DATA_PATH, typeof(TextAsset));
		foreach(EnemyData data in JsonMapper.ToObject<EnemyData[]>(text.text))
		{
			_enemyDatas[data.type] = data;
		}
	}

	/// <summary>
	/// Null for a type the table does not hold.
	/// </summary>
	public EnemyData getEnemyData(int type)
	{
		EnemyData data;
		_enemyDatas.TryGetValue(type, out data);
		return data;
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
