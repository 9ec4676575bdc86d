/*
 * Fires the EnemyLSector at index 1 every frame while the boss moves. Once the move ends it
 * switches to the EnemyLCircleDisperse at index 0, which callPathEne resets and then starts. It
 * fires that launcher every frame for LD_TIME (2.0 s) and ends the path.
 */
using UnityEngine;

public class Boss6PathBattle1Center : BossPath {
	const float LD_TIME = 2.0f;

	public Boss6PathBattle1Center() {
	}

	public override void initBase() {
		_delayTime = LD_TIME;
	}

	public override void callPathEne() {
		BossPurplePlane bossPurplePlane = (BossPurplePlane)_bossBase;

		EnemyLCircleDisperse enemyL1 = (EnemyLCircleDisperse)_launchers[0];
		enemyL1.initAutoCountData();
		enemyL1.startState();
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
			EnemyLCircleDisperse enemyL1 = (EnemyLCircleDisperse)_launchers[0];
			enemyL1.controllFireUpdate();

			_delayTimeCount += Time.deltaTime;
			if (_delayTimeCount >= LD_TIME) {
				_isPathOver = true;
				
				enabled = false;
			}
		}
		else {
			EnemyLSector enemyL2 = (EnemyLSector)_launchers[1];
			enemyL2.controllFireUpdate();
		}
	}
}
