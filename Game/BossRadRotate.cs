/*
 * Third-stage boss built on BossPathsBase: it supplies the path types for each battle phase and
 * hooks the inherited phase callbacks to steer its rotating core and its wingmen. StartBase must
 * run first, since it hands the wingmen to EnemyNormalControl, gives each one _wingmanHp, adds
 * them to _fireWingman and tells the core which action id to report back through startBossAction.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 第三关Boss: its wingmen sit on a rotating core (Boss3RotateNode) and share the boss's damage
/// until their own HP runs out; then they ram the nearest hero (Boss3WingmanLockHero).
/// </summary>
public class BossRadRotate : BossPathsBase
{
	/// <summary>
	/// This is the only action id the boss handles; startBossAction ignores any other id.
	/// </summary>
	private const int BOSS_ACTION_WINGMAN_ATK = 0;

	public Boss3RotateNode _rotateNode;
	public List<EnemyWingmanControl> _wingmans;
	public float _wingmanHp;

	protected override System.Type[] getBattle1PathTypes()
	{
		return new System.Type[] { typeof(Boss3PathBattle1Center), typeof(Boss3PathBattle1SuperSector), typeof(Boss3PathBattle1Blast) };
	}

	protected override System.Type[] getBattle2PathTypes()
	{
		return new System.Type[] { typeof(Boss3PathBattle2Center), typeof(Boss3PathBattle2Cross), typeof(Boss3PathBattle2LockHero), typeof(Boss3PathBattle2Rotate) };
	}

	public override void StartBase()
	{
		base.StartBase();
		EnemyNormalControl control = GetComponent<EnemyNormalControl>();
		control.setBossWinman(true);
		control.setEnemyWingmanControls(_wingmans);
		for (int i = 0; i < _wingmans.Count; i++)
		{
			_wingmans[i].initWingmanBoss3Data(_wingmanHp);
			_fireWingman.Add(_wingmans[i].gameObject);
		}
		_rotateNode.setBossActionId(BOSS_ACTION_WINGMAN_ATK);
	}

	public override void startInScene()
	{
		base.startInScene();
		for (int i = 0; i < _wingmans.Count; i++)
		{
			_wingmans[i].changeWingmanInScene();
		}
	}

	public override void startBattle1()
	{
		base.startBattle1();
		_rotateNode.changeRotate();
	}

	//变形时核心转到停下, 然后僚机出击
	protected override void startDeformation()
	{
		base.startDeformation();
		_rotateNode.changeRotateControl(0);
	}

	public override void startBossAction(int actionId)
	{
		if (actionId != BOSS_ACTION_WINGMAN_ATK) return;
		for (int i = 0; i < _wingmans.Count; i++)
		{
			// A destroyed wingman, or one whose isHurt is false, is skipped. i % 2 alternates the
			// attack variant, so wingmen 0 and 2 get 0 while 1 and 3 get 1.
			if (_wingmans[i] && _wingmans[i].isHurt())
			{
				_wingmans[i].changeWingmanAtk(i % 2);
			}
		}
	}

	//战斗2: 核心张开并旋转, 每段路线开始时僚机前冲
	public override void startBattle2()
	{
		base.startBattle2();
		_rotateNode.changeOpenWingman(0, 0, 0);
	}

	protected override void startPathMove(int index)
	{
		base.startPathMove(index);
		// Wingmen lunge only while the state is STATE_PREPAER_BATTLE_2; at other times the base
		// path move runs on its own.
		if (_state != STATE_PREPAER_BATTLE_2) return;
		for (int i = 0; i < _wingmans.Count; i++)
		{
			if (_wingmans[i] && _wingmans[i].isHurt())
			{
				_wingmans[i].changeLocalMove();
			}
		}
	}
}
