/*
 * Drives an enemy bullet that first eases toward a set point, then heads for a point picked by its
 * index along a chain of 18-degree turns, then moves freely through trackTranslate.
 * beginTrachUpdate resets the timers and enters the easing phase, and trackUpdate runs the current
 * phase once per frame; intiRadius computes the second target when that phase begins.
 * _moveRadiusCount times both timed phases and is cleared by intiRadius between them. The base
 * destroy check runs only in the free phase.
 */
using UnityEngine;

/**
 * 多重展开子弹
 */
public class BulletEars : EnemyBulletBase
{

	private const int STATE_MOVE_NORMAL = 0;
	private const int STATE_MOVE_RADIUS = 1;
	private const int STATE_MOVE_FREE = 2;
	
	private int _state;
	private float _moveRadiusTime;	
	
	private Vector3 _targetPostion;
	private float _targetAngle;

	private int _countId;
	private float _initialAngle;
	private float _moveRadiusCount;			// 半径计时
	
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
		//初始化旋转
		this.transform.rotation = Quaternion.Euler(0, 0, -_angle);
		
		if(this._speedMax==0)
			this._speedMax = this._speed;

		
		// 初始化时间
		_moveRadiusCount = 0.0f;
		_moveRadiusTime = 0f;
		_targetAngle = 0f;				
		this.startMoveRadius();
	}

	
	private void changeState(int state)
	{
		this._state = state;
		
		if(_state == STATE_MOVE_RADIUS)
		{
			intiRadius();
		}				
	}
	
	// 开始向指定位置移动
	private void startMoveRadius()
	{
		_moveRadiusTime = 2f;
		changeState(STATE_MOVE_NORMAL);
	}	
	
	// 初始化目标点
	private void intiRadius()
	{
		// Walks from the current position in 60-unit steps, each turned 18 degrees more than the
		// last, starting at _angle + 18 + _initialAngle, and stops after step _countId; e.g.
		// _countId 1 with _initialAngle 0 steps at _angle + 18, then at _angle + 36. A _countId
		// outside 0..5 never matches, leaving _targetPostion, _targetAngle and the rotation as
		// they were.
		float defaultAngle = 18;		// 默认的角度
		float rotateAngle = defaultAngle + _initialAngle;	 
		
		float r = 60;					// 请弹幕半径	Const
							
		float targetAngle = _angle;
		
		// 计算目标点
		Vector3 tempPos = _thisTransform.position;

		int len = 6;					// Const
		for(int i=0;i<len;i++)
		{
			
			float tempRad = BJGameTools.DEGREES_TO_RADIANS * (rotateAngle);
			
			float cos = Mathf.Cos(targetAngle * BJGameTools.DEGREES_TO_RADIANS + tempRad) * r;
			float sin = Mathf.Sin(targetAngle * BJGameTools.DEGREES_TO_RADIANS + tempRad) * r;
			tempPos.x += sin;
			tempPos.y += cos;			

			if(i==this._countId)
			{
				_targetAngle = _angle +rotateAngle;
				_targetPostion = tempPos;
				_thisTransform.rotation = Quaternion.Euler(0, 0, -_targetAngle);
				break;
			}	
			
			rotateAngle = rotateAngle + defaultAngle;
		}
		
		_moveRadiusCount = 0.0f;	
		
	}
	
		
	protected override void  trackUpdate ()
	{
		if(this._state == STATE_MOVE_NORMAL)
		{		
			_moveRadiusTime = 2.7f;
			// Each frame closes 2.7 × deltaTime of the remaining gap, about 4.5% at 60 fps, so the
			// approach slows as it nears; the phase ends after 2.7 seconds whether or not the
			// point is reached.
			_thisTransform.position = new Vector3(Mathf.Lerp(_thisTransform.position.x, _targetPostion.x, Time.deltaTime * _moveRadiusTime), 
				Mathf.Lerp(_thisTransform.position.y, _targetPostion.y, Time.deltaTime * _moveRadiusTime), _thisTransform.position.z);
				
			_moveRadiusCount+= Time.deltaTime;
			if(_moveRadiusCount >= (_moveRadiusTime))
			{
				// The next check is a plain if, so the first move toward the new target runs in
				// this same frame.
				changeState(STATE_MOVE_RADIUS);
			}	
			
		}
		
		if(this._state == STATE_MOVE_RADIUS)
		{
			
			if(_initialAngle > 0)
			{
				// Phase time is 4.5 − _angle/360 seconds, 1.5 s less when _initialAngle is
				// positive; e.g. _angle 90 gives 4.25 s, or 2.75 s. MoveTowards covers 1 unit per
				// frame, ignoring frame time, and stops exactly on the target.
				_moveRadiusTime = 4.5f - _angle / 360f - 1.5f;
				_thisTransform.position = Vector3.MoveTowards(_thisTransform.position, _targetPostion, 1f);				
			}else
			{
				_moveRadiusTime = 4.5f - _angle / 360f;
				_thisTransform.position = Vector3.MoveTowards(_thisTransform.position, _targetPostion, 1f);				
			}
									
			// 移动半径
			_moveRadiusCount+= Time.deltaTime;
			if(_moveRadiusCount >= (_moveRadiusTime))
			{
				changeState(STATE_MOVE_FREE);				
			}
				
			
		} else if(this._state == STATE_MOVE_FREE)
		{
			trackTranslate();
		}
	}	

	
	protected override void DestroyChecker()
	{
		// Removal by the base check is skipped until the bullet moves freely.
		if(this._state != STATE_MOVE_FREE)
			return;
		
		base.DestroyChecker();
	}
}
