/*
 * After the boss stops moving, every launcher in the path, each cast to EnemyLLockDirection, fires
 * each frame for LD_TIME (1.1 s), and then the path ends and disables itself. Nothing fires during
 * the move.
 */
using UnityEngine;

public class Boss5PathBattle2LockHero : BossPath {
	const int STATE_FIRE01 = 0;
	const int STATE_DELAY_TIME = 1;
	const int STATE_FIRE02 = 2;
	const float LD_DELAYTIME = 0.3f;
	const float LD_TIME = 1.1f;

	int _state;

	public Boss5PathBattle2LockHero() {
	}

	public override void initBase() {
		_delayTime = LD_TIME;
	}

	public override void callPathEne() {
		BossYellowPlane bossYellowPlane = (BossYellowPlane)_bossBase;
		
		for (int i = 0; i < _launchers.Count; i++) {
			EnemyLLockDirection enemyLLockDirection = (EnemyLLockDirection)_launchers[i];
			enemyLLockDirection.initAutoCountData();
		}
		_state = STATE_FIRE01;
	}

	// ★更新.
	protected override void updateBase() {
		updateLanauncher();
	}

	// ★ランチャー発射.
	protected override void updateLanauncher() {
		if (_isMoveOver) {
			for (int i = 0; i < _launchers.Count; i++) {
				EnemyLLockDirection enemyLLockDirection = (EnemyLLockDirection)_launchers[i];
				enemyLLockDirection.controllFireUpdate();
			}
			_delayTimeCount += Time.deltaTime;
			// Every launcher gets the same 1.1 s window; at a Time.deltaTime of 1/60 this is
			// roughly 66 frames.
			if (_delayTimeCount >= LD_TIME) {
				_isPathOver = true;
				
				enabled = false;
			}
		}
		else {

		}
	}
}
