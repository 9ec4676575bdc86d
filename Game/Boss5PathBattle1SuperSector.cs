/*
 * After the boss finishes its move, drives the two EnemyLSuperSector launchers at indexes 0 and 1
 * until both report their current fire over, then ends the path. The two are started with opposite
 * startFireState flags. While the boss is still moving, only the EnemyLSector at index 2 fires
 * each frame, and the firing phase has no time limit.
 */
using UnityEngine;

public class Boss5PathBattle1SuperSector : BossPath {
	const float LD_TIME = 2.0f;

	public Boss5PathBattle1SuperSector() {
	}

	public override void initBase() {
		// Any nonzero value keeps pathEnd from closing the path the moment the move ends; here the
		// launchers, not this time, decide when the path finishes.
		_delayTime = LD_TIME;
	}

	public override void callPathEne() {
		BossYellowPlane bossYellowPlane = (BossYellowPlane)_bossBase;

		EnemyLSuperSector enemyLSuperSector1 = (EnemyLSuperSector)_launchers[0];
		EnemyLSuperSector enemyLSuperSector2 = (EnemyLSuperSector)_launchers[1];
		enemyLSuperSector1.startFireState(false);
		enemyLSuperSector2.startFireState(true);
		enemyLSuperSector1.initAutoCountData();
		enemyLSuperSector2.initAutoCountData();
	}

	// ★更新.
	protected override void updateBase() {
		if (_isMoveOver) {

		}

		updateLanauncher();
	}

	// ★ランチャー発射.
	protected override void updateLanauncher() {
		if (_isMoveOver) {
			EnemyLSuperSector enemyLSuperSector1 = (EnemyLSuperSector)_launchers[0];
			EnemyLSuperSector enemyLSuperSector2 = (EnemyLSuperSector)_launchers[1];
			if (!enemyLSuperSector1.isCurrentFireOver()) {
				enemyLSuperSector1.controllFireUpdate();
			}
			if (!enemyLSuperSector2.isCurrentFireOver()) {
				enemyLSuperSector2.controllFireUpdate();
			}
			_delayTimeCount += Time.deltaTime;
			if (enemyLSuperSector1.isCurrentFireOver() && enemyLSuperSector2.isCurrentFireOver()) {
				_isPathOver = true;
				enabled = false;
			}
		}
		else {
			EnemyLSector enemyLSector = (EnemyLSector)_launchers[2];
			enemyLSector.controllFireUpdate();
		}
	}
}
