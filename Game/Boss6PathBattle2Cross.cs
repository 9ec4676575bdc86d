/*
 * Fires every launcher, each an EnemyLSector, in two bursts once the boss's move ends: 0.5 s
 * (LD_TIME) firing, 0.3 s (LD_DELAYTIME) pause, 0.5 s firing, then the path ends, roughly 1.3 s
 * after arrival. _state walks through STATE_FIRE01, STATE_DELAY_TIME and STATE_FIRE02, and
 * _delayTimeCount is zeroed at each switch so each phase times itself.
 */
using UnityEngine;

public class Boss6PathBattle2Cross : BossPath {
	const int STATE_FIRE01 = 0;
	const int STATE_DELAY_TIME = 1;
	const int STATE_FIRE02 = 2;
	const float LD_DELAYTIME = 0.3f;
	const float LD_TIME = 0.5f;
	
	int _state;
	
	public Boss6PathBattle2Cross() {
	}
	
	public override void initBase() {
		_delayTime = LD_TIME;
	}
	
	public override void callPathEne() {
		BossPurplePlane bossPurplePlane = (BossPurplePlane)_bossBase;
		
		for (int i = 0; i < _launchers.Count; i++) {
			EnemyLSector enemyL = (EnemyLSector)_launchers[i];
			enemyL.initAutoCountData();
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
			
			if (_state == STATE_FIRE01) {
				for (int i = 0; i < _launchers.Count; i++) {
					EnemyLSector enemyL = (EnemyLSector)_launchers[i];
					enemyL.controllFireUpdate();
				}
				_delayTimeCount += Time.deltaTime;
				// For example, at 60 frames per second this switch comes after about 30 frames of
				// firing.
				if (_delayTimeCount >= LD_TIME) {
					_delayTimeCount = 0.0f;
					_state = STATE_DELAY_TIME;
				}
			}
			else if (_state == STATE_DELAY_TIME) {
				_delayTimeCount += Time.deltaTime;
				if (_delayTimeCount >= LD_DELAYTIME) {
					_delayTimeCount = 0.0f;
					_state = STATE_FIRE02;	
				}
			}
			// Not an else-if, so the frame that leaves the delay state already fires and counts
			// toward the second 0.5 s.
			if (_state == STATE_FIRE02) {
				for (int i = 0; i < _launchers.Count; i++) {
					EnemyLSector enemyL = (EnemyLSector)_launchers[i];
					enemyL.controllFireUpdate();
				}
				_delayTimeCount += Time.deltaTime;
				if (_delayTimeCount >= LD_TIME) {
					_isPathOver = true;
					
					enabled = false;
				}
			}
			
		}
		else {
			
		}
	}
}
