/*
 * Moves the launcher around its parent on a circle of radius 200. On every second updateBase call
 * it steps the angle and fires one BulletEars aimed at the point 300 units out along that angle.
 * When the angle passes 360 it wraps to a small negative value and a lap is counted. Bullets on
 * the second lap get initialAngle 45. After two laps the state goes to OVER, which changeState
 * turns at once into NORMAL, and nothing more happens until startBase or startState reset the
 * rotation data.
 */
using UnityEngine;
using BJFramework;
public class EnemyLRotateWhipTest : EnemyLauncherFree
{
	private const int STATE_NORMAL = 0;
	private const int STATE_ROTATE = 1;
	private const int STATE_OVER = 2;
	
	private int _state;
	/// <summary>
	/// With a value of 2, rotation and firing run on every second updateBase call.
	/// </summary>
	private const int UPDATE_COUNT_MAX = 2;
	private int updateCount;
	
	private Transform _parentTransform;
	
	private float _angleCount;
	private float _miniRadius = 200;
	private float _maxRadius = 300;
	private float _angleSpeed = 4;
	private float _rotateCount;
	
	private int _lineNum = 6;
	private int count;
	
	protected override void startBase() {
		changeState(STATE_ROTATE);
	}
	public void startState() {
		changeState(STATE_ROTATE);
	}
	
	protected override void updateBase() {
		
		// A dying launcher is torn down before it can move or fire again.
		if(isDie()) {
			destroyLancher();
			return;
		}
		
		if(_state == STATE_ROTATE) {
			updateCount += 1;
			if(updateCount >= UPDATE_COUNT_MAX) {
				updateRotate();
				updateCount = 0;
			}
			return;
		}
		
		if(_state == STATE_OVER) {
			return;
		}
	}	

	
	private void fire(Vector3 postion, float angle, float bulletSpeed, float bulletSpeedMax, float bulletAccelerometer, Vector3 targetPostion, int countId, int initialAngle)
	{
		if(GameUpdate.isClearEnemyBulletFire()) {
			return;
		}
		
		//创建子弹
		EnemyBulletStack stack = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, _bulletType, postion);
		
		if(stack == null) {
			return;
		}
		
		stack.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
		
		BulletEars thisBullet = (BulletEars)stack.getBulletBase();
		if(thisBullet == null) {
			Debug.LogError("This Bullet not EnemyBulletBase");
			return;
		}
		
		SetBulletAtk(_thisTransform, thisBullet, 0);
		thisBullet.setInitialAngle(initialAngle);
		thisBullet.setTargetPosition(targetPostion);
		thisBullet.setCountId(countId);
		thisBullet.setAngle(angle);
		thisBullet.setSpeed(bulletSpeed);
		thisBullet.setSpeedMax(bulletSpeedMax);
		thisBullet.setAccelerometer(bulletAccelerometer);
		
		thisBullet.beginTrachUpdate();
	}
	
	private void changeState(int state) {
		_state = state;
		if(state == STATE_ROTATE) {
			initRotateData();
		} else if(state == STATE_OVER) {
			// OVER is never kept. _state ends as NORMAL, and updateBase does nothing in that
			// state.
			changeState(STATE_NORMAL);
		}
	}
	
	private void initRotateData() {
		_angleCount = 0;
		_rotateCount = 0;
		count = 0;
	}
	
	private void updateRotate() {
		// The launcher must have a parent, because that parent is the centre of the orbit.
		_parentTransform = _thisTransform.parent.transform;
		Vector3 postion = _parentTransform.position;
		// The radians come from the angle before this step, and the target point below uses the
		// same value. fire, however, receives _angleCount after the step and after any wrap.
		float angle = 0.01745329f * _angleCount;
		float y =  Mathf.Cos(angle) * _miniRadius;
		float x = Mathf.Sin(angle) * _miniRadius;
		postion.y += y;
		postion.x += x;
		postion.z = _thisTransform.position.z;
		_thisTransform.position = postion;
		
		// The step is scaled by target frame rate times frame time. At a target of 60 and a 1/60 s
		// frame it is exactly _angleSpeed, 4 degrees.
		_angleCount += (_angleSpeed * Application.targetFrameRate * Time.deltaTime);
		
		if(_angleCount > 360) {
			// With a 4-degree step and _lineNum 6, the wrap sets the angle to -4 * 6 / 2 = -12, so
			// the next lap begins just before 0.
			_angleCount = -(_angleSpeed * Application.targetFrameRate * Time.deltaTime) * _lineNum / 2 ;
			_rotateCount ++;
		}
		
		Vector3 targetPostion = _parentTransform.position;
		float targetY =  Mathf.Cos(angle) * _maxRadius;
		float targetX = Mathf.Sin(angle) * _maxRadius;
		targetPostion.y += targetY;
		targetPostion.x += targetX;
		
		
		
		int initialAngle = 0;
		
		if(_rotateCount == 1) {
			initialAngle = 45;
		}
		
		fire(postion, _angleCount, _bulletSpeed, _BulletSpeedMax, _bulletAccelerometer, targetPostion, count, initialAngle);

		count ++;
		// count runs 0 to _lineNum inclusive, which is 7 values when _lineNum is 6.
		if(count > _lineNum) {
			count = 0;
		}
		
		// The lap after the second wrap is never fired.
		if(_rotateCount >= 2) {
			changeState(STATE_OVER);

		}
	}

}
