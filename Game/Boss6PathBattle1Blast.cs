/*
 * While the boss moves, only the last launcher, an EnemyLSector, fires each frame. When the move
 * ends, the EnemyLBlastBase launchers before it are reset. On the next frame launchers 0 and 1
 * each get a single controllFireUpdate, and after LD_TIME (0.3 s) launcher 2 gets one as the path
 * ends.
 */
using UnityEngine;

public class Boss6PathBattle1Blast : BossPath {
	const float LD_TIME = 0.3f;

	/// <summary>
	/// This field has no initialiser, so it holds 0, which keeps it distinct from STATE_FIRE2 (1).
	/// </summary>
	int STATE_FIRE1;
	int _state;
	int STATE_FIRE2 = 1;

	public Boss6PathBattle1Blast() {
	}

	public override void initBase() {
		_delayTime = LD_TIME;
	}

	public override void callPathEne() {
		for (int i = 0; i < _launchers.Count-1; i++) {
			EnemyLBlastBase enemyL = (EnemyLBlastBase)_launchers[i];
			enemyL.initAutoCountData();
		}

		_state = STATE_FIRE1;
	}

	// ★更新.
	protected override void updateBase() {
		if (_isMoveOver) {
			updateLanauncher();
		}
		else {
			EnemyLSector enemyL3 = (EnemyLSector)_launchers[_launchers.Count - 1];
			enemyL3.controllFireUpdate();
		}
	}

	// ★ランチャー発射.
	protected override void updateLanauncher() {
		if (_state == STATE_FIRE1) {
			EnemyLBlastBase enemyL1 = (EnemyLBlastBase)_launchers[0];
			enemyL1.controllFireUpdate();

			EnemyLBlastBase enemyL2 = (EnemyLBlastBase)_launchers[1];
			enemyL2.controllFireUpdate();

			_state = STATE_FIRE2;
		}
		else if (_state == STATE_FIRE2) {
			_delayTimeCount += Time.deltaTime;
			if (_delayTimeCount >= LD_TIME) {
				_isPathOver = true;
				enabled = false;

				EnemyLBlastBase enemyL3 = (EnemyLBlastBase)_launchers[2];
				enemyL3.controllFireUpdate();
			}
		}
	}
}
