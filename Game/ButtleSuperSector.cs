/*
 * Moves a sector bullet through staged release: it sits idle, is pushed outward until a target
 * radius is reached, then flies freely with acceleration. startMoveTo and startFree set _isFree
 * and the state together. trackUpdate and DestroyChecker both do nothing while _isFree is false.
 */
using UnityEngine;

public class ButtleSuperSector : EnemyBulletBase
{
    private const int STATE_AUTO_NORMAL = 0;
    private const int STATE_AUTO_MOVETO = 1;
    private const int STATE_AUTO_FREE = 2;
    private int _state;
    protected bool _isFree;
    /// <summary>
    /// This radius is a counter kept apart from the real position: it grows by 8 per frame while
    /// the bullet moves only 1 unit.
    /// </summary>
    private float _curRadius;
    private float _targetRadius;


    public void setCurRadius(float curadius)
    {
        _curRadius = curadius;
    }
    public void setTargetRadius(float targetRadius)
    {
        _targetRadius = targetRadius;
    }
    public void setIsFree(bool isfree)
    {
        _isFree = isfree;
    }

    public override void beginTrachUpdate()
    {
        base.transform.rotation = Quaternion.Euler(0f, 0f, -_angle) * base.transform.rotation;
        if (this._speedMax == 0f)
        {
            this._speedMax = this._speed;
        }
        if (this._angleMax == 0f)
        {
            this._angleMax = this._angle;
        }
    }

    public void startMoveTo()
    {
        setIsFree(true);
        changeState(STATE_AUTO_MOVETO);
    }
    public void startFree()
    {
        setIsFree(true);
        changeState(STATE_AUTO_FREE);
    }

    private void changeState(int state)
    {
        _state = state;
    }

    protected override void trackUpdate()
    {
        if (!_isFree)
        {
            return;
        }
        if (_state == STATE_AUTO_MOVETO)
        {
            _thisTransform.Translate(0f, 1f, 0f);
            _curRadius += 8f;
            // For example, going from 0 toward 20 the radius reads 8, 16, 24, so after three
            // frames it is clamped to 20. The state becomes free but _isFree is cleared, which
            // parks the bullet and keeps it out of the destroy check until startFree is called.
            if (_curRadius > _targetRadius)
            {
                _curRadius = _targetRadius;
                this.changeState(STATE_AUTO_FREE);
                _isFree = false;
            }
            return;
        }
        if (_state == STATE_AUTO_NORMAL)
        {
            return;
        }
        if (_state == STATE_AUTO_FREE)
        {
            // A positive acceleration caps the speed at _speedMax; a negative one holds it at
            // _speedMax as a floor.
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
            return;
        }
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
