using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss 2 to 6: each battle runs its phase paths (the BossNPathBattle* classes) in turn, as
/// BossFortress runs its paths. Path i moves along battleNPathsObj[i] and takes the next
/// battleNLauncherNum[i] launchers of _battleNLauncher as its slots. At half HP battle 1 stops,
/// the Variable action plays (no hits meanwhile) and battle 2 starts when it ends.
/// </summary>
public class BossPathsBase : BossBase
{
	protected const string BOSS_ACTION_NAME_VARIABLE = "Variable";
	protected const string BOSS_ACTION_NAME_STANDBY01 = "Standby01";
	protected const string BOSS_ACTION_NAME_STANDBY02 = "Standby02";

	public float[] battle1MoveTime;
	public Transform[] battle1PathsObj;
	public int[] battle1LauncherNum;
	public float[] battle2MoveTime;
	public Transform[] battle2PathsObj;
	public int[] battle2LauncherNum;

	protected BossPath[] _battle1Paths;
	protected BossPath[] _battle2Paths;
	//当前战斗的路线
	protected BossPath[] _battlePaths;
	protected int _battleMoveIndex;
	private bool _isVariable;

	//放出的僚机,黑洞,随boss一起删除
	protected List<GameObject> _fireWingman = new List<GameObject>();

	protected virtual System.Type[] getBattle1PathTypes()
	{
		return new System.Type[0];
	}

	protected virtual System.Type[] getBattle2PathTypes()
	{
		return new System.Type[0];
	}

	public override void StartBase()
	{
		_battle1Paths = initPaths(getBattle1PathTypes(), battle1PathsObj, battle1MoveTime, battle1LauncherNum, _battle1Launcher);
		_battle2Paths = initPaths(getBattle2PathTypes(), battle2PathsObj, battle2MoveTime, battle2LauncherNum, _battle2Launcher);
	}

	private BossPath[] initPaths(System.Type[] types, Transform[] pathsObj, float[] moveTime, int[] launcherNum, List<GameObject> launchers)
	{
		BossPath[] paths = new BossPath[types.Length];
		int slot = 0;
		for (int i = 0; i < types.Length; i++)
		{
			BossPath path = (BossPath)gameObject.AddComponent(types[i]);
			for (int j = 0; j < launcherNum[i]; j++, slot++)
			{
				path.addLauncher(launchers[slot].GetComponent<EnemyLauncherBase>(), 0, false);
			}
			path.setId(i);
			path.setBossBase(this);
			path.setData(pathsObj[i].GetComponent<iTweenPathController>(), moveTime[i], false, gameObject, false, 0);
			paths[i] = path;
		}
		return paths;
	}

	public override void startInScene()
	{
		playAnimationByName(BOSS_ACTION_NAME_STANDBY01);
		iTweenPathController ip = inScenePathController.GetComponent<iTweenPathController>();
		StarMoveTo(gameObject, ip.getPaths(), false, _isOrienttopath, inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "inSceneEnd");
		AutoPlayManage.getInstance().playBossInScene();
	}

	public override void startBattle1()
	{
		startLauncher1();
		_battlePaths = _battle1Paths;
		startPathMove(0);
	}

	public override void startBattle2()
	{
		startLauncher2();
		_battlePaths = _battle2Paths;
		startPathMove(0);
	}

	protected virtual void startPathMove(int index)
	{
		_battleMoveIndex = index;
		_battlePaths[index].startMove();
	}

	public override void updateBase()
	{
		base.updateBase();
		if (_state != STATE_PREPAER_BATTLE_1 && _state != STATE_PREPAER_BATTLE_2) return;
		if (_battlePaths[_battleMoveIndex].isPathOver())
		{
			startPathMove((_battleMoveIndex + 1) % _battlePaths.Length);
		}
	}

	public override void setCurrentHp(float hp, float hpMax)
	{
		if (_isVariable || _state != STATE_PREPAER_BATTLE_1) return;
		if (hp / (hpMax / 100) <= 50F)
		{
			startDeformation();
		}
	}

	//变形: 关闭战斗1的路线和发射器, 播放变形动画, 期间不受伤害
	protected virtual void startDeformation()
	{
		_isVariable = true;
		_battlePaths[_battleMoveIndex].enabled = false;
		iTween.Stop(gameObject);
		destroyLancher1();
		changeState(STATE_PREPARE_VARIABLE_1);
		startVariable();
		GameUpdate.getInstance.DestroyInScreenEnemyBullet();
	}

	public override void BossAnimationComplete(object sender, Spine.CompleteArgs e)
	{
		if (_state == STATE_PREPARE_VARIABLE_1 && BOSS_ACTION_NAME_VARIABLE.Equals(_animation.animationName))
		{
			playAnimationByName(BOSS_ACTION_NAME_STANDBY02);
			GameUpdate.getInstance.setClearEnemyBullet(false);
			changeState(STATE_PREPAER_BATTLE_1_OVER);
		}
	}

	public override string getActionVariable()
	{
		return BOSS_ACTION_NAME_VARIABLE;
	}

	public override string getActionStandby01()
	{
		return BOSS_ACTION_NAME_STANDBY01;
	}

	public override string getActionStandby02()
	{
		return BOSS_ACTION_NAME_STANDBY02;
	}

	/// <summary>
	/// Puts out a copy of a template (a wingman, a black hole) under the game's control object where
	/// the template stands, kept to be destroyed with the boss.
	/// </summary>
	protected GameObject freeObj(GameObject template)
	{
		GameObject obj = (GameObject)GameObject.Instantiate(template);
		obj.SetActive(true);
		_fireWingman.Add(obj);
		obj.transform.parent = BJGameTools.getInstance().getControlGame().transform;
		obj.transform.position = template.transform.position;
		return obj;
	}

	/// <summary>
	/// The boss's own weapon (armour, claws): its launcher fires count bursts by itself, then stops.
	/// </summary>
	protected void startArmourFire(GameObject launcherObj, int count)
	{
		EnemyLauncherBase elb = launcherObj.GetComponent<EnemyLauncherBase>();
		elb.startLauncher();
		elb.initAutoCountData();
		elb.setAutoBulletLFireCount(count);
		elb.setAutoFrie(true);
	}

	public override void destroyWingman()
	{
		for (int i = 0; i < _fireWingman.Count; i++)
		{
			if (_fireWingman[i])
			{
				Destroy(_fireWingman[i]);
			}
		}
		_fireWingman.Clear();
	}
}
