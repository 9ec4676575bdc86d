using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 第四关Boss: crab with two armour weapons in battle 1 and one in battle 2, carrying wingmen that
/// cannot be hit until it lets them go (then they attack and are plain enemies).
/// </summary>
public class BossGoldCrab : BossPathsBase
{
	//装甲发射器
	public GameObject _battle1Fire01;
	public GameObject _battle1Fire02;
	public GameObject _battle2Fire01;
	public List<EnemyWingmanControl> _wingmans;

	protected override System.Type[] getBattle1PathTypes()
	{
		return new System.Type[] { typeof(Boss4PathBattle1Center), typeof(Boss4PathBattle1SuperSector), typeof(Boss4PathBattle1Blast) };
	}

	protected override System.Type[] getBattle2PathTypes()
	{
		return new System.Type[] { typeof(Boss4PathBattle2Center), typeof(Boss4PathBattle2Cross), typeof(Boss4PathBattle2LockHero), typeof(Boss4PathBattle2Rotate) };
	}

	public override void StartBase()
	{
		base.StartBase();
		for (int i = 0; i < _wingmans.Count; i++)
		{
			_wingmans[i].initWingmanBoss4Data();
			_fireWingman.Add(_wingmans[i].gameObject);
		}
	}

	public void startBattle1Fire01()
	{
		startArmourFire(_battle1Fire01, 1);
	}

	public void startBattle1Fire02()
	{
		startArmourFire(_battle1Fire02, 1);
	}

	public void startBattle2Fire01(int count)
	{
		startArmourFire(_battle2Fire01, count);
	}

	//放出僚机
	public void startFireWingman()
	{
		for (int i = 0; i < _wingmans.Count; i++)
		{
			if (_wingmans[i] && _wingmans[i].gameObject.activeSelf)
			{
				_wingmans[i].changeNormalEnemy();
				_wingmans[i].changeWingmanAtk(i % 2);
			}
		}
	}
}
