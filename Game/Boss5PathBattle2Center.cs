/*
 * Once the boss's move ends, fires four launchers together every frame for LD_TIME (6.2 s), then
 * ends the path. The four are a rotating whip at index 0, EnemyLSector launchers at 1 and 2, and a
 * lock-direction launcher at 3. Nothing fires while the boss is still moving.
 */
using UnityEngine;

public class Boss5PathBattle2Center : BossPath {
	const float LD_TIME = 6.2f;

	public Boss5PathBattle2Center() {
	}

	public override void initBase() {
		_delayTime = LD_TIME;
	}

	public override void callPathEne() {
		BossYellowPlane bossYellowPlane = (BossYellowPlane)_bossBase;

		EnemyLRotateWhipTest enemyL1 = (EnemyLRotateWhipTest)_launchers[0];
		enemyL1.startState();
		enemyL1.initAutoCountData();


		EnemyLSector enemyL2 = (EnemyLSector)_launchers[1];
		enemyL2.initAutoCountData();

		EnemyLSector enemyL3 = (EnemyLSector)_launchers[2];
		enemyL3.initAutoCountData();

		EnemyLLockDirection enemyL4 = (EnemyLLockDirection)_launchers[3];
		enemyL4.initAutoCountData();
	}

	// ★更新.
	protected override void updateBase() {
		updateLanauncher();
	}

	// ★ランチャー発射.
	protected override void updateLanauncher() {
		if (_isMoveOver) {
			EnemyLRotateWhipTest enemyL1 = (EnemyLRotateWhipTest)_launchers[0];
			enemyL1.controllFireUpdate();

			EnemyLSector enemyL2 = (EnemyLSector)_launchers[1];
			enemyL2.controllFireUpdate();
			
			EnemyLSector enemyL3 = (EnemyLSector)_launchers[2];
			enemyL3.controllFireUpdate();

			EnemyLLockDirection enemyL4 = (EnemyLLockDirection)_launchers[3];
			enemyL4.controllFireUpdate();

			_delayTimeCount += Time.deltaTime;
			// _delayTimeCount starts at 0 from initMove, so firing lasts from the first frame
			// after the move until 6.2 s of unpaused frames have added up.
			if (_delayTimeCount >= LD_TIME) {
				_isPathOver = true;
				
				enabled = false;
			}
		}
		else {

		}
	}
}
