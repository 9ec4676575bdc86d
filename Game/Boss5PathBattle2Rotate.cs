/*
 * After the boss's move ends, every launcher in the path, each cast to EnemyLDelayRotate, fires
 * every frame for LD_TIME (4.2 s); the path then ends and disables itself. No launcher fires while
 * the boss is still moving.
 */
using UnityEngine;

public class Boss5PathBattle2Rotate : BossPath {
	const float LD_TIME = 4.2f;

	public Boss5PathBattle2Rotate() {
	}

	public override void initBase() {
		_delayTime = LD_TIME;
	}

	public override void callPathEne() {
		BossYellowPlane bossYellowPlane = (BossYellowPlane)_bossBase;
		for (int i = 0; i < _launchers.Count; i++) {
			EnemyLDelayRotate enemyL = (EnemyLDelayRotate)_launchers[i];
			enemyL.initAutoCountData();
		}
	}

	// ★更新.
	protected override void updateBase() {
		updateLanauncher();
	}

	// ★ランチャー発射.
	protected override void updateLanauncher() {
		if (_isMoveOver) {
			for (int i = 0; i < _launchers.Count; i++) {
				EnemyLDelayRotate enemyL = (EnemyLDelayRotate)_launchers[i];
				enemyL.controllFireUpdate();
			}
			_delayTimeCount += Time.deltaTime;
			if (_delayTimeCount >= LD_TIME) {
				_isPathOver = true;
				
				enabled = false;
			}
		}
		else {

		}
	}
}
