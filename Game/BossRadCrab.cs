using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 第二关Boss: crab whose armour fires, that puts out a black hole in battle 1 and all its wingmen in
/// battle 2 (they fly back to it when done).
/// </summary>
public class BossRadCrab : BossPathsBase
{
	//装甲发射器
	public GameObject _battle1Fire01;
	public GameObject _battle2Fire01;
	public List<GameObject> _blackHoles;
	/// <summary>
	/// Each template holds its EnemyWingman as its first child, which removes that holder once back.
	/// </summary>
	public List<GameObject> _wingmans;

	protected override System.Type[] getBattle1PathTypes()
	{
		return new System.Type[] { typeof(Boss2PathBattle1Center), typeof(Boss2PathBattle1SuperSector) };
	}

	protected override System.Type[] getBattle2PathTypes()
	{
		return new System.Type[] { typeof(Boss2PathBattle2Center), typeof(Boss2PathBattle2Cross), typeof(Boss2PathBattle2LockHero), typeof(Boss2PathBattle2Rotate) };
	}

	public void startBattle1Fire01(int count)
	{
		startArmourFire(_battle1Fire01, count);
	}

	public void startBattle2Fire01(int count)
	{
		startArmourFire(_battle2Fire01, count);
	}

	public void startFireBlackHole(int index)
	{
		freeObj(_blackHoles[index]);
	}

	public void startFireWingmanAll()
	{
		for (int i = 0; i < _wingmans.Count; i++)
		{
			GameObject obj = freeObj(_wingmans[i]);
			obj.transform.GetChild(0).GetComponent<EnemyWingman>().setDieParent(gameObject);
		}
	}
}
