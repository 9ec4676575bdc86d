/*
 * Drives an enemy bullet through four phases: it flies straight along its facing, then swings
 * around _targetPostion at a fixed radius with a per-frame growing angle offset, then circles that
 * point at a steady rate, then moves freely through trackTranslate. beginTrachUpdate resets the
 * counters and enters the straight phase, and trackUpdate advances the current phase once per
 * frame. Values given to the setters are read only in trackUpdate. _moveRadiusCount times both the
 * swing and the circle and is zeroed at each hand-over, and the base destroy check runs only once
 * the bullet is free.
 */
using UnityEngine;

/**
 * 多重展开子弹
 */
public class BulletDelayRotate : EnemyBulletBase
{

	private const int STATE_MOVE_NORMAL = 0;
	private const int STATE_MOVE_RADIUS = 1;
	private const int STATE_ROTATE = 2;
	private const int STATE_MOVE_FREE = 3;
	
	private int _state;
	private float _moveSpeed = 80f;
	private float _moveTime;
	private float _moveTimeCount;
	private float _moveRadiusTime;
	
	
	private Vector3 _targetPostion;
	private float _targetAngle;
	
	private float _roateSpeed = 1.8f;
	/// <summary>
	/// Index of this bullet in its group: it speeds up the swing, shortens the swing by 0.06 s per
	/// step and lengthens the circle by the same amount.
	/// </summary>
	private int _countId;
	/// <summary>
	/// Sets the sign of every angle step in the swing and circle phases; true subtracts, so the
	/// angle decreases.
	/// </summary>
	private bool _isClockwise;
	private float _initialAngle;
	/// <summary>
	/// Radius of both the swing and the circle, measured once as the distance to _targetPostion
	/// when the swing starts.
	/// </summary>
	private float _limit;
	/// <summary>
	/// Offset added to _angle during the swing, and an absolute angle during the circle.
	/// </summary>
	private float _radiusAngle;
	
	private float _addRadiusSpeed = 0.1f;			// 半径变动速度
	private float _moveRadiusCount;			// 半径计时
	
	private float _addRotateAcc = 0;					// 每帧增加的角速度
	
	public void setRoateSpeed(float speed)
	{
		this._roateSpeed = speed;
	}	
	
	public void setIsClockwise(bool isCw)
	{
		this._isClockwise = isCw;
	}
	
	public void setMoveSpeed(float speed)
	{
		this._moveSpeed = speed;
	}	
	
	public void setMoveTime(float time)
	{
		this._moveTime = time;
	}
	
	public void setTargetPosition(Vector3 pos)
	{
		this._targetPostion = pos;
	}
	
	public void setCountId(int countId)
	{
		this._countId = countId;
	}
	
	public void setInitialAngle(int initAngle)
	{
		this._initialAngle = initAngle;
	}	
	
	
	public override void beginTrachUpdate ()
	{
		//初始化旋转: angles turn clockwise from +y, as in the swing and the circle
		this.transform.rotation = Quaternion.Euler(0, 0, -_angle);
		
		if(this._speedMax==0)
			this._speedMax = this._speed;

		
		// 初始化时间
		_moveTimeCount = 0.0f;
		_radiusAngle = 0f;
		_addRotateAcc = 0f;
		_moveRadiusCount = 0.0f;
				
		this.startMoveRadius();
	}

	
	private void changeState(int state)
	{
		this._state = state;
		// Measured only on entering the swing, so the radius stays at whatever distance the
		// straight flight left.
		if(_state == STATE_MOVE_RADIUS)
			this._limit = Vector3.Distance(_thisTransform.position,_targetPostion);
	}
	
	// 开始向指定位置移动
	private void startMoveRadius()
	{
		_moveRadiusTime = 2f;
		changeState(STATE_MOVE_NORMAL);
	}	
		
	// 向指定位置移动
	private void updateRadius(float roateAngle)
	{
		float targetAngle = _angle;
		
		// 计算目标点
		Vector3 tempPos = _targetPostion;
		
		float tempRad = BJGameTools.DEGREES_TO_RADIANS * roateAngle;
		
		// Puts the bullet on the circle of radius _limit about _targetPostion at _angle plus the
		// offset, with sin feeding x and cos feeding y; e.g. _angle 0 and offset 90 place it
		// _limit units right of the target, facing right.
		float cos = Mathf.Cos(targetAngle * BJGameTools.DEGREES_TO_RADIANS + tempRad) * _limit;
		float sin = Mathf.Sin(targetAngle * BJGameTools.DEGREES_TO_RADIANS + tempRad) * _limit;
		tempPos.x += sin;
		tempPos.y += cos;			
		
		// Kept so the circle phase can take over from the last swing angle.
		_targetAngle = _angle +roateAngle;
		_thisTransform.rotation = Quaternion.Euler(0, 0, -_targetAngle);
		_thisTransform.position = tempPos;		
		
	}
	
	// update目标方向
	private void updateRotate(float angle)
	{
		Vector3 tempPos = _targetPostion;
		float tempRad =  BJGameTools.DEGREES_TO_RADIANS * angle;
		
		// Same placement as the swing but from an absolute angle, so the circle continues from
		// where the swing stopped.
		float cos = Mathf.Cos(tempRad) * _limit;
		float sin = Mathf.Sin(tempRad) * _limit;
		tempPos.x += sin;
		tempPos.y += cos;	
		
		_thisTransform.rotation = Quaternion.Euler(0,0, -angle);
		_thisTransform.position = tempPos;
	}
	
		
	protected override void  trackUpdate ()
	{
		if(this._state == STATE_MOVE_NORMAL)
		{
			this._thisTransform.Translate(0, Time.deltaTime * _moveSpeed,0);			
			
			// 匀速运动
			_moveTimeCount += Time.deltaTime;
			if(_moveTimeCount >= _moveTime)
			{
				// The swing check below is a plain if, not else-if, so the first swing step runs
				// in the same frame the straight flight ends.
				changeState(STATE_MOVE_RADIUS);
			}
			
			updateLauncherDestroy();			
			
		}
		
		if(this._state == STATE_MOVE_RADIUS)
		{				
			updateRadius(_radiusAngle);				
			
			// 匀加速运动
			float acc = 0.0032f / 0.04f + _addRotateAcc;	
			float tAcc = 0.0032f / 0.04f;
					
			if(this._isClockwise)
			{
				_radiusAngle  -= (acc + tAcc*_countId + this._addRotateAcc)*1f;
			}else
			{
				this._radiusAngle +=(acc + tAcc*_countId + this._addRotateAcc)*1f;
			}
			
			_addRotateAcc += 1000f / 1000000;
			
			// 移动半径
			_moveRadiusCount+= Time.deltaTime;
			// The swing lasts 1 − 0.06 × _countId seconds, e.g. 0.88 s for _countId 2; from
			// _countId 17 the limit is not positive and the swing ends after one frame.
			if(_moveRadiusCount >= (1f - this._countId * 0.06f))
			{
				_moveRadiusCount = 0;
				// From here on _radiusAngle holds an absolute angle rather than an offset from
				// _angle, so the circle starts where the swing ended.
				_radiusAngle = _targetAngle;
				changeState(STATE_ROTATE);
			}
			
			updateLauncherDestroy();
			
		} else if(this._state == STATE_ROTATE)
		{
			updateRotate(this._radiusAngle);
						
			if(this._isClockwise)
			{
				// Scaled by targetFrameRate × deltaTime, so at 60 fps a speed of 1.8 turns 1.8
				// degrees a frame, about 108 degrees per second.
				_radiusAngle -=  _roateSpeed * Application.targetFrameRate * Time.deltaTime;
			}else
			{
				this._radiusAngle += this._roateSpeed * Application.targetFrameRate * Time.deltaTime;
			}				

			_moveRadiusCount+= Time.deltaTime;
			// The circle lasts 2 + 0.06 × _countId seconds, so later bullets in the group circle
			// longer.
			if(_moveRadiusCount >= (2f + this._countId * 0.06f))
			{
				_moveRadiusCount = 0;
				changeState(STATE_MOVE_FREE);
			}
			
			updateLauncherDestroy();			
			
		} else if(this._state == STATE_MOVE_FREE)
		{
			trackTranslate();
		}
	}	

	
	protected override void DestroyChecker()
	{
		// Bullets still flying straight, swinging or circling are never removed by the base check.
		if(this._state != STATE_MOVE_FREE)
			return;
		
		base.DestroyChecker();
	}
}
