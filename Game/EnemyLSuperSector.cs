/*
 * Fires a fan of ButtleSuperSector bullets: _rowNum rows spread across _angleMax degrees, with
 * _lineNum bullets per row stacked outward from _miniRadius. Every bullet is kept in _bullets.
 * After diffusionTime all of them are released with startFree. NORMAL waits for the base timer's
 * updateAutoFire. FIRE emits one row every _rowSpeedTime. DIFFUSION waits and then releases the
 * bullets. The state then goes back to NORMAL under auto-fire, or to OVER otherwise, which
 * isCurrentFireOver reports. startFireState sets a fixed sweep direction in place of the random
 * one.
 */
using UnityEngine;
using System;
using BJFramework;
public class EnemyLSuperSector : EnemyLauncherFree
{
	//NormalStep
	private const int STATE_NORMAL = 0;
	private const int STATE_FIRE = 1;
	private const int STATE_DIFFUSION = 2;//射击完成,集合后开始扩散
	private const int STATE_OVER = 3;
	
	private int _state;
	
	public int _angleMax = 180;
	public int _rowNum = 6;
	public int _lineNum = 2;
	public int _miniRadius = 100;
	public int _initalFireRandomAngleMin = 45;
	public int _initalFireRandomAngleMax = 70;
	
	/// <summary>
	/// Sized [_rowNum][_lineNum] in startBase. The two counts must not change after Start, or
	/// _fireCount and i index out of range.
	/// </summary>
	private GameObject[][] _bullets;
	
	private bool _isAngleFlip;
	
	private float _angleSpeed;
	private float _rowSpeedTime;
	
	private int _fireCount;
	private float _fireAngleCount;
	private float _fireRowSpeedTime;
	private bool _isFrieAngleRandom = true;
	
	/// <summary>
	/// Base radial gap between bullets in a row. The per-row gap starts here and shrinks by 5 each
	/// row.
	/// </summary>
	private float _lineSH = 100;
	private float _lineSpeedHeight;
	
	private float diffusionTime = 0.5f;
	private float diffusionTimeCount;
	
	private bool _isClockwise;
	
	
	
	
	
	
	public void startFireState(bool isAngleFlip) {
		_state = STATE_NORMAL;
		// Fixes the sweep direction for later volleys: flip makes the sweep negative, no flip
		// makes it positive.
		_isFrieAngleRandom = false;
		_isAngleFlip = isAngleFlip;
	}	
	
	public bool isCurrentFireOver() {
		if(_state == STATE_OVER) {
			return true;
		}
		return false;
	}
	
	protected override void startBase() {
		_state = STATE_NORMAL;
		
		_bullets = new GameObject[_rowNum][];
		for(int i = 0; i < _rowNum; i++) {
			_bullets[i] = new GameObject[_lineNum];
		}
	}
	
	protected override void updateBase() {
		base.updateBase();
		
		if(_state == STATE_FIRE) {
			updateFire();
			return;
		}	
		
		if(_state == STATE_DIFFUSION) {
			updateDiffusion();
			return;	
		}
	}
	
	private void changeState(int state) {
		_state = state;
		
		if(_state == STATE_FIRE) {
			setFireData();
			return;
		} 
		
		if(_state == STATE_DIFFUSION) {
			setDiffusionData();
			return;
		}
	}
	
	public void startState() {
		_state = STATE_NORMAL;
	}
	
	/// <summary>
	/// This only acts in NORMAL, so timer ticks during a volley or a diffusion do not start another
	/// volley.
	/// </summary>
	protected override void updateAutoFire() {
		if(_state == STATE_NORMAL) {
			if(isDie()) {
				destroyLancher();
				return;
			}
			
			playFireAudio();
			changeState(STATE_FIRE);
		}
	}
	
	private GameObject fire(Vector3 postion, float angle, float bulletSpeed, float bulletSpeedMax, float bulletAccelerometer, float curRadius, float targetRadius)
	{
		if(GameUpdate.isClearEnemyBulletFire()) {
			return null;
		}
		
		//创建子弹
		EnemyBulletStack stack = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, _bulletType, postion);
		
		if(stack == null) {
			return null;
		}
		
		stack.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
		
		ButtleSuperSector thisBullet = (ButtleSuperSector)stack.getBulletBase();
		if(thisBullet == null) {
			Debug.LogError("This Bullet not EnemyBulletBase");
			return null;
		}
		
		SetBulletAtk(_thisTransform, thisBullet, 0);

		thisBullet.setAngle(angle);
		thisBullet.setSpeed(bulletSpeed);
		thisBullet.setSpeedMax(bulletSpeedMax);
		thisBullet.setAccelerometer(bulletAccelerometer);
		
		thisBullet.setCurRadius(curRadius);
		thisBullet.setTargetRadius(targetRadius);
		
		thisBullet.beginTrachUpdate();
		return stack.gameObject;
	}
	
	private void setFireData() {
		// Both values are ints, so the division truncates. For example, 180 / 6 is 30, while 180 /
		// 7 is 25.
		_angleSpeed = _angleMax / _rowNum;
		_rowSpeedTime = _autoSleepTime / _rowNum;
		_fireCount = 0;
		
		// The integer Range excludes its maximum, which gives 0–99. Values below 50 pick the
		// negative sweep, so each side has half the chance.
		int ranNum = UnityEngine.Random.Range(0, 100);
		
		if(!_isFrieAngleRandom) {
			if(_isAngleFlip) {
				ranNum = 0;
			} else {
				ranNum = 100;
			}
		}
		
		if(ranNum < 50) {
			_angleSpeed *= -1;
			// The integer Range excludes its maximum: this gives -70 to -46 with the defaults, and
			// the other branch gives 45 to 69.
			_fireAngleCount = UnityEngine.Random.Range(-_initalFireRandomAngleMax, -_initalFireRandomAngleMin);
		} else {
			_fireAngleCount = UnityEngine.Random.Range(_initalFireRandomAngleMin, _initalFireRandomAngleMax);
		}
		_fireRowSpeedTime = 0;
		_lineSpeedHeight = _lineSH;
	}
	
	private void updateFire() {
		_fireRowSpeedTime += Time.deltaTime;
		
		if(_fireRowSpeedTime >= _rowSpeedTime) {
			for(int i = 0; i < _lineNum; i++) {
				Vector3 postion = _thisTransform.position;
				float angle = 0.01745329f * _fireAngleCount;
				float y =  Mathf.Cos(angle) * (_miniRadius + (i * _lineSpeedHeight));
				float x = Mathf.Sin(angle) * (_miniRadius + (i * _lineSpeedHeight));
				postion.y += y;
				postion.x += x;
				
				_bullets[_fireCount][i] = null;
				// The bullet receives its current offset from the inner line and the unshrunk
				// offset _lineSH apart.
				GameObject bullet = fire(postion, _fireAngleCount, _bulletSpeed, _BulletSpeedMax, _bulletAccelerometer,i * _lineSpeedHeight, (i* _lineSH));
				if(bullet == null) {
					continue;
				}
				
				ButtleSuperSector superSector = bullet.GetComponent<ButtleSuperSector>();
				if(superSector == null) {
					continue;
				}
				superSector.startMoveTo();
				
				// Slots for failed shots were cleared above, so they are skipped on release.
				_bullets[_fireCount][i] = bullet;
			}
			
			_lineSpeedHeight -= 5;
			// The gap is kept at 1 or more, so rows never collapse to a single point.
			if(_lineSpeedHeight <= 1) {
				_lineSpeedHeight = 1;
			}
			
			
			_fireRowSpeedTime = 0;
			
			
			// The angle moves by one step per row. Starting at 50 with steps of 30, the rows sit
			// at 50, 80, 110, 140, 170 and 200.
			_fireAngleCount += _angleSpeed ;
			_fireCount ++;
			
			if(_fireCount >= _rowNum) {
				changeState(STATE_DIFFUSION);
			}
		}
	}
	
	private void setDiffusionData() {
		diffusionTimeCount = 0;
	}
	
	private void updateDiffusion() {
		diffusionTimeCount += Time.deltaTime;
		
		// The fan holds its shape for diffusionTime seconds, counted from the last row, before any
		// bullet is released.
		if(diffusionTimeCount < diffusionTime) {
			return;
		}
		
		for(int i = 0; i < _rowNum; i++) {
			for(int j = 0; j < _lineNum; j++) {
				GameObject bullet = _bullets[i][j];
				if(bullet == null) {
					continue;
				}
				ButtleSuperSector superSector = bullet.GetComponent<ButtleSuperSector>();
				if(superSector == null) {
					continue;
				}
				
				superSector.startFree();
				
			}
		}
		
		// Under auto-fire the launcher is re-armed for the next timer tick. Otherwise it stops in
		// OVER.
		if(_isAutoFire) {
			changeState(STATE_NORMAL);
		}
		else {
			changeState(STATE_OVER);
		}
		
	}

}
