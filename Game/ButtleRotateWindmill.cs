/*
 * Holds a windmill bullet in place until it is released, then each frame steps its angle and speed
 * toward their limits. While _isFree is false, trackUpdate does nothing and the base destroy check
 * is skipped, so setIsFree(true) is needed before the bullet moves or can be removed.
 */
using UnityEngine;

public class ButtleRotateWindmill : EnemyBulletBase
{
    protected bool _isFree;
    public void setIsFree(bool isfree)
    {
        _isFree = isfree;
    }

    public override void beginTrachUpdate()
    {
        base.transform.rotation = Quaternion.Euler(0f, 0f, -_angle) * base.transform.rotation;
        if (_speedMax == 0f)
        {
            _speedMax = _speed;
        }
        // If no limit was set, the starting angle becomes the limit, so the angle stays fixed.
        if (_angleMax == 0f)
        {
            _angleMax = _angle;
        }
    }
    protected override void trackUpdate()
    {
        if (!_isFree)
        {
            return;
        }
        if (_angle != _angleMax)
        {
            _angle += _angleAccelerometer;
            // With a zero angle step, the else branch snaps an angle below the limit straight to
            // it, while an angle above the limit never changes.
            if (_angleAccelerometer > 0f)
            {
                if (_angle > _angleMax)
                {
                    _angle = _angleMax;
                }
            }
            else if (_angle < _angleMax)
            {
                _angle = _angleMax;
            }
        }
        _speed += _accelerometer;
        if (_accelerometer > 0f)
        {
            if (Mathf.Abs(_speed) > Mathf.Abs(_speedMax))
            {
                _speed = _speedMax;
            }
        }
        else if (_accelerometer < 0f && Mathf.Abs(_speed) < Mathf.Abs(_speedMax))
        {
            _speed = _speedMax;
        }
        _thisTransform.Translate(0f, Time.deltaTime * _speed, 0f);
    }
    protected override void DestroyChecker()
    {
        if (!_isFree)
        {
            return;
        }
        base.DestroyChecker();
    }
}
