/*
 * Battle step that holds several launcher groups and, each time the move ends, picks one at random
 * to run. initRandomGrundNum sizes the groups and the four-argument addLauncher fills them.
 * callPathEne chooses _randomId and copies that group's delays into _fireDelayTimeCount, and the
 * update methods then apply the parent's timing rules to that group only.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ボスが出してくるランチャーをセットにしたものを管理.
/// バトルパスに使用.
/// ランダムで出てくるパス.
/// </summary>
public class BossPathRandomBattle : BossPathBattleBase
{	
	List<float>[]			_fireDelayTime;				//発射までのディレイタイム.
	List<EnemyLauncherBase>[]		_randomLauncher;	//ランダムで抽選するランチャー.
	protected	List<bool>[]			_randomIsMoveFire;
	int						_randomId;
	List<float>				_fireDelayTimeCount = new List<float>();	

	public BossPathRandomBattle() {

	}
	
	public override void callPathStart() {

	}
	
	public override void initRandomGrundNum(int num) {
		_randomGrundNum = num;
		// Must run before addLauncher, which indexes these arrays; every group number passed later
		// must be below num.
		_fireDelayTime = new List<float>[_randomGrundNum];
		_randomLauncher = new List<EnemyLauncherBase>[_randomGrundNum];
		_randomIsMoveFire = new List<bool>[_randomGrundNum];
	}

	// ★登録.
	public override void addLauncher(EnemyLauncherBase launcher, float delayTime, bool isMoveFire,int randomGroupNum) {
		// Each group's three lists are created on first use and grow together, so within one group
		// they share indexes.
		List<float> floats = _fireDelayTime[randomGroupNum];
		if (floats == null) {
			floats = new List<float>();
			_fireDelayTime[randomGroupNum] = floats;
		}
		floats.Add(delayTime);
		
		List<EnemyLauncherBase> launchers = _randomLauncher[randomGroupNum];
		if (launchers == null) {
			launchers = new List<EnemyLauncherBase>();
			_randomLauncher[randomGroupNum] = launchers;
		}
		launchers.Add(launcher);

		List<bool> isMoves = _randomIsMoveFire[randomGroupNum];
		if (isMoves == null) {
			isMoves = new List<bool>();
			_randomIsMoveFire[randomGroupNum] = isMoves;
		}
		isMoves.Add (isMoveFire);
	}
	
	public override void callPathEne() {
		if (_bossBase) {
			if (_startBossActionId != -1) {
				// Unlike the parent, this start boss action runs even when _bfirst is set.
				_bossBase.startBossAction (_startBossActionId);
			}
		}

		// Random.Range with int bounds excludes the maximum, so with 3 groups _randomId is 0, 1 or
		// 2. Every group below the count needs at least one launcher, because the chosen group's
		// list is read directly.
		_randomId = Random.Range (0, _fireDelayTime.Length);
		_fireDelayTimeCount.Clear ();
		for (int i = 0; i < _randomLauncher[_randomId].Count; i++) {
			EnemyLauncherBase launcher = _randomLauncher[_randomId][i];
			if (launcher != null) {
				// パスが終端についた時にシャッフル.
				launcher.initAutoCountData();
			}
			_fireDelayTimeCount.Add (_fireDelayTime[_randomId][i]);
		}
	}

	// ★更新.
	protected override void updateBase() {
		// During the move, before callPathEne picks a group, this reads the group left in
		// _randomId: 0 on the first run, otherwise the previous pick. Only that group's move-fire
		// launchers fire then.
		for (int i = 0; i < _randomLauncher[_randomId].Count; i++) {
			EnemyLauncherBase launcher = _randomLauncher[_randomId][i];
			if (launcher == null) {
				continue;
			}

			if (_randomIsMoveFire[_randomId][i]) {
				launcher.controllFireUpdate();
			}
			else {
				if (_isMoveOver) {
					_fireDelayTimeCount[i] -= Time.deltaTime;
					if (_fireDelayTimeCount[i] <= 0.0f) {
						_fireDelayTimeCount[i] = 0.0f;
						continue;
					}
					else {
						launcher.controllFireUpdate();
					}
				}
			}
		}
		
		updateLanauncher();
	}

	// ★ランチャー発射.
	protected override void updateLanauncher() {
		if (_isMoveOver) {
			if (_bfirst) {
				_isPathOver = true;
				enabled		= false;
				return;
			}
			for (int i = 0; i < _randomLauncher[_randomId].Count; i++) {
				EnemyLauncherBase launcher = _randomLauncher[_randomId][i];
				if (launcher == null) {
					continue;
				}

				if (_randomIsMoveFire[_randomId][i]) {
					continue;
				}
				
				// Timed launchers stop once their count reaches 0, so the path ends on the first
				// frame on which every timed launcher in the chosen group is spent.
				float delayTime = _fireDelayTimeCount[i];
				if (delayTime > 0.0f) {
					return;
				}
			}
			if (_bossBase) {
				if (_endBossActionId != -1) {
					_bossBase.startBossAction(_endBossActionId);
				}
			}

			_isPathOver = true;
			enabled		= false;
		}
	}
}
