/*
 * Drives an enemy bullet that flies out, then repeatedly pauses, re-aims and dashes, and finally
 * speeds off along its last heading. beginTrachUpdate applies the spawn angle and enters the
 * homing state. trackUpdate then runs updateMoveHero each frame, which calls initMoveData to
 * re-aim between timed legs, and after enough legs changeState switches to leaving, where only
 * move() runs.
 */
using UnityEngine;

public class BulletLockHeroMove : EnemyBulletBase
{
    /// <summary>
    /// Left at its default of 0, so it equals the starting value of _state.
    /// </summary>
    private static int STATE_MOVE_HERO;
    private static int STATE_OUT_SCENE = 1;
    private int _state;

    private float _moveTimeCount;
    private float _delayCount;
    private float _lockNumCount;

    
    private float _initialMoveTime = 2f;
    private float _moveTime = 1.5f;
    private float _delayTime = 1f;
    private float _lockNum = 3f;
    /// <summary>
    /// These set the speed, the cap or floor, and the per-frame change for every re-aimed leg; with
    /// these defaults each leg starts at 200 and slows by 1 per frame until held at 100.
    /// </summary>
    private float _lockMoveSpeed = 200f;
    private float _lockMoveSpeedMax = 100f;
    private float _lockAccelerometer = -1f;

    public void setLockMoveSpeed(float val)
    {
        _lockMoveSpeed = val;
    }
    public void setLockMoveSpeedMax(float val)
    {
        _lockMoveSpeedMax = val;
    }
    public void setLockAccelerometer(float val)
    {
        _lockAccelerometer = val;
    }

    public void initialData(float initialMoveTime, float moveTime, float delayTime, float lockMoveNum)
    {
        _initialMoveTime = initialMoveTime;
        _moveTime = moveTime;
        _delayTime = delayTime;
        _lockNum = lockMoveNum;
        _lockNumCount = 0f;
        _moveTimeCount = 0f;
    }
    public void changeState(int state)
    {
        _state = state;
        // Leaving raises the speed by 1 per frame until it is capped at 400.
        if (_state == STATE_OUT_SCENE)
        {
            _speedMax = 400f;
            _accelerometer = 1f;
        }
    }
    public void setDelayTime(float delayTime)
    {
        _delayTime = delayTime;
    }

    public override void beginTrachUpdate()
    {
        base.transform.rotation = Quaternion.Euler(0f, 0f, -_angle) * base.transform.rotation;
        // With a positive acceleration a zero cap would make move() clamp the speed to 0 on the
        // first frame, so the spawn speed is used as the cap.
        if (_speedMax == 0f)
        {
            _speedMax = _speed;
        }
        this.changeState(STATE_MOVE_HERO);
    }
    protected override void trackUpdate()
    {
        if (_state == STATE_MOVE_HERO)
        {
            this.updateMoveHero();
        }
        else if (_state == STATE_OUT_SCENE)
        {
            this.move();
        }
    }

    private void initMoveData()
    {
        _delayCount = _delayTime;
        _moveTimeCount = 0f;

        _speed = _lockMoveSpeed;
        _speedMax = _lockMoveSpeedMax;
        _accelerometer = _lockAccelerometer;

        this._angle = BJGameTools.getInstance().getMinDistranceAngle(base.gameObject);
        base.transform.rotation = Quaternion.Euler(0f, 0f, this._angle);
    }
    private void updateMoveHero()
    {
        // _delayCount starts at 0, so the first leg begins at once; later pauses are set by
        // initMoveData.
        _delayCount -= Time.deltaTime;
        if (_delayCount > 0f)
        {
            return;
        }
        // The first leg, at count 0, lasts _initialMoveTime at the spawn speed; every later leg
        // lasts _moveTime.
        if (_lockNumCount == 0f)
        {
            _moveTimeCount += Time.deltaTime;
            this.move();
            if (_moveTimeCount >= _initialMoveTime)
            {
                initMoveData();
                _lockNumCount += 1f;
            }
            return;
        }
        _moveTimeCount += Time.deltaTime;
        this.move();
        if (_moveTimeCount >= _moveTime)
        {
            // With _lockNum 3 the count is 1 after the first leg, and the bullet re-aims at counts
            // 1, 2 and 3, so four aimed legs run before a count of 4 sends it off.
            if (_lockNumCount > _lockNum)
            {
                this.changeState(STATE_OUT_SCENE);
                return;
            }
            initMoveData();
            _lockNumCount += 1f;
        }
    }
    private void move()
    {
        // Speed changes by the acceleration once per call, not per second; a negative acceleration
        // treats _speedMax as a floor and a positive one as a ceiling.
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
}
