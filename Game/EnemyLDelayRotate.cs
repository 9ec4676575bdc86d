/*
 * Fires a ring of BulletDelayRotate bullets, one for each entry in initialAngles. Each bullet is
 * placed 60 units from the launcher, along its initial angle plus a count that grows by
 * _groupSpeed with every updateRotate call. autoDelayStart sets that count back to zero whenever
 * the base auto-fire window closes. The count also gives each bullet a volley index, and the
 * bullet's moveTime shrinks by one _autoSleepTime for each volley.
 */
using UnityEngine;
using BJFramework;
public class EnemyLDelayRotate : EnemyLRotate
{
	private const int STATE_NORMAL = 0;
	private const int STATE_FIRE = 1;
	private const int STATE_ROTATE = 2;
	
	
	private int _state;
	/// <summary>
	/// Degrees added to the ring offset per volley. It is also the divisor that turns
	/// _groupSpeedCount back into a volley index.
	/// </summary>
	private int _groupSpeed = 8;
	private int _groupSpeedCount = 0;
	
	public float _moveSpeed;
	
	public bool _isClockwise = true;//默认顺时针


	
		
	private void changeState(int state) {
		_state = state;
	}
	
	protected override void updateAutoFire() {
		base.updateAutoFire();
	}	


	
	protected override void autoDelayStart() {
		// The base timer calls this at the end of each fire window, so the next window starts
		// again with no offset and volley index 0.
		_groupSpeedCount = 0;
	}
	
	protected override void updateRotate() {
		
		
		for(int i = 0; i < initialAngles.Count; i++) {
			float initialAngle = initialAngles[i];
			currentFireAngles = initialAngle + _groupSpeedCount;
			
			// The angle is converted from degrees to radians. Cosine feeds y and sine feeds x, so
			// 0 degrees points up (+y) and 90 degrees points to +x.
			float angle = 0.01745329f * currentFireAngles;
			Vector3 postion = _thisTransform.position;
			float y =  Mathf.Cos(angle) * 60f;
			float x = Mathf.Sin(angle) * 60f;
			postion.y += y;
			postion.x += x;
			
			int addAngle = 0;
			// This is integer division, so the volley index is exact. With a count of 16,
			// _groupSpeed 8, _autoFireDelayTime 2 and _autoSleepTime 0.2: countId is 2 and
			// moveTime is 2 - 2 * 0.2 = 1.6.
			float moveTime = _autoFireDelayTime - ((_groupSpeedCount / _groupSpeed) * _autoSleepTime);
			int countId = _groupSpeedCount / _groupSpeed;
			
			// The unoffset initialAngle goes into fire's angle parameter, and addAngle (0) goes
			// into its initialAngle parameter.
			fire(postion, moveTime, initialAngle, _bulletSpeed, _BulletSpeedMax, _bulletAccelerometer, _thisTransform.position , countId, addAngle, _isClockwise);
		}
		
		 
		_groupSpeedCount+= _groupSpeed;
	}
	
	private void fire(Vector3 postion, float moveTime, float angle, float bulletSpeed, float bulletSpeedMax, float bulletAccelerometer, Vector3 targetPostion, int countId, int initialAngle, bool isClockWise)
	{
		
		// No bullet is taken from the pool while enemy bullets are being cleared.
		if(GameUpdate.isClearEnemyBulletFire()) {
			return;
		}
		
		//首先获取子弹对象
		EnemyBulletStack stack = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, _bulletType, _thisTransform);
		if(stack == null) {
			return;
		}
		
		stack.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
		// The pooled object must carry a BulletDelayRotate. A null result is logged and the bullet
		// is left unconfigured.
		BulletDelayRotate thisBullet = (BulletDelayRotate)stack.getBulletBase();
		if(thisBullet == null) {
			Debug.LogError("This Bullet not EnemyBulletBase");
			return;
		}
		
		SetBulletAtk(_thisTransform, thisBullet, 0);
		thisBullet.setRoateSpeed(rotateSpeed);
		thisBullet.setLauncherObj(gameObject);
		
		
		thisBullet.setMoveSpeed (_moveSpeed);
		thisBullet.setIsClockwise(isClockWise);
		thisBullet.setInitialAngle(initialAngle);
		thisBullet.setTargetPosition(targetPostion);
		thisBullet.setCountId(countId);
		thisBullet.setAngle(angle);
		thisBullet.setSpeed(bulletSpeed);
		thisBullet.setSpeedMax(bulletSpeedMax);
		thisBullet.setAccelerometer(bulletAccelerometer);
		thisBullet.setMoveTime (moveTime);
		// The tracking update starts only after every setter above has run.
		thisBullet.beginTrachUpdate();
		
	}


}
