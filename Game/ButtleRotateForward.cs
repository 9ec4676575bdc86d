/*
 * Enemy bullet that turns by _angle on top of its current rotation at launch. It then flies along
 * its local up axis, with speed changed by _accelerometer each frame and clamped at _speedMax.
 */
using UnityEngine;

public class ButtleRotateForward : EnemyBulletBase 
{
	public override void beginTrachUpdate ()
	{	
		this.transform.rotation = Quaternion.Euler(0,0,_angle) * this.transform.rotation;

		if(_speedMax == 0)
		{
			_speedMax =  _speed;
		}

	}


	protected override void trackUpdate()
	{
		_speed += _accelerometer;
		if(_accelerometer>0)
		{
			if(Mathf.Abs(_speed)>Mathf.Abs( _speedMax))
			{
				_speed =  _speedMax;
			}
		}
		else if(_accelerometer<0)
		{
			if(Mathf.Abs(_speed)< Mathf.Abs(_speedMax))
			{
				_speed =  _speedMax;
			}
		}

		_thisTransform.Translate(0,Time.deltaTime*_speed,0);
	}
}
