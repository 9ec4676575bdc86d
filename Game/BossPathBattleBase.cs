/*
 * Battle step that runs a set of launchers. Launchers flagged as move-fire fire every frame from
 * the start of the move; the others fire after the move for their own delay time. callPathEne
 * copies those times into _fireDelayTime, updateBase counts them down, and updateLanauncher ends
 * the path and triggers the end boss action once every timed launcher is spent.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ボスが出してくるランチャーをセットにしたものを管理.
/// バトルパスに使用.
/// </summary>
public class BossPathBattleBase : BossPath
{
	List<float>				_fireDelayTime = new List<float>();			//発射までのディレイタイム.

	public BossPathBattleBase() {
	}

	public override void callPathStart() {

	}

	// ★当初開始時.
	public override void callPathEne() {
		if (_bossBase) {
			if (_startBossActionId != -1) {
				if (!_bfirst) {
					_bossBase.startBossAction (_startBossActionId);
				}
			}
		}


		_fireDelayTime.Clear ();
		for (int i = 0; i < _launchers.Count; i++) {
			EnemyLauncherBase launcher = _launchers[i];
			if (launcher != null) {
				// パスが終端についた時にシャッフル.
				launcher.initAutoCountData();
			}
			// The entry is added even for a null launcher, so indexes stay aligned with _launchers
			// and _isMoveFire.
			_fireDelayTime.Add (_launchersDelayTime[i]);
		}
	}

	// ★更新.
	protected override void updateBase() {
		for (int i = 0; i < _launchers.Count; i++) {
			EnemyLauncherBase launcher = _launchers[i];
			if (launcher == null) {
				continue;
			}
			if (_isMoveFire[i]) {
				launcher.controllFireUpdate();
			}
			else {
				if (_isMoveOver) {
					// The count is decremented before the check, so a launcher with delay 0.5
					// fires for about 0.5 s after the move, and one with 0 never fires after it.
					_fireDelayTime[i] -= Time.deltaTime;
					if (_fireDelayTime[i] <= 0.0f) {
						_fireDelayTime[i] = 0.0f;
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
			// A first path ends as soon as the move is over, and it never triggers the start or
			// end boss action.
			if (_bfirst) {
				_isPathOver = true;
				enabled		= false;
				return;
			}
			for (int i = 0; i < _fireDelayTime.Count; i++) {
				if (_isMoveFire[i]) {
					continue;
				}
				EnemyLauncherBase launcher = _launchers[i];
				if (launcher == null) {
					continue;
				}

				float delayTime = _fireDelayTime[i];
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
