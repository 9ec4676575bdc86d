/*
 * Moves a star-shaped enemy bullet that stays still after spawning until a caller picks one of
 * three motions. beginTrachUpdate applies the spawn angle and sets the idle state. beginMove,
 * beginRadian and beginFree store their parameter and switch the state that trackUpdate dispatches
 * on each frame.
 */
using UnityEngine;

public class BulletSuperStar : EnemyBulletBase
{
    private const int STATE_NORMAL = 0;
    private const int STATE_MOVE = 1;
    private const int STATE_RADIAN = 2;
    private const int STATE_FREE = 3;

    private const float STAR_TOP_ANGLE = 36f;

    private float ANGLE_SPEED = 20f;

    private int _state;

    private int _starId;
    private int _groupId;
    private int _lineId;

    private float _groupAngle;

    private Vector3 _moveDirection;
    private Vector3 _radianMoveDirection;

    public void setGroupAngle(float angle)
    {
        this._groupAngle = angle;
    }
    public void setStarId(int starId)
    {
        this._starId = starId;
    }
    public void setGroupId(int groupId)
    {
        this._groupId = groupId;
    }
    public void setLineId(int lineId)
    {
        this._lineId = lineId;
    }
    public void beginMove(Vector3 direction)
    {
        this._moveDirection = direction;
        this.changeState(STATE_MOVE);
    }
    public void beginRadian(Vector3 direction)
    {
        this._radianMoveDirection = direction;
        this.changeState(STATE_RADIAN);
    }
    public void beginFree(float angle)
    {
        // The extra angle is composed onto the current rotation before trackTranslate in the base
        // class carries the bullet on.
        base.transform.rotation = Quaternion.Euler(0f, 0f, angle) * base.transform.rotation;
        this.changeState(STATE_FREE);
    }
    public void changeState(int state)
    {
        _state = state;
        if (_state == STATE_NORMAL)
        {
            return;
        }
    }

    protected override void trackUpdate()
    {
        if (_state == STATE_MOVE)
        {
            this.updateMove();
            return;
        }
        if (_state == STATE_RADIAN)
        {
            this.updateRadian();
            return;
        }
        if (_state == STATE_FREE)
        {
            this.trackTranslate();
            return;
        }
    }

    public void updateMove()
    {
        // Translate defaults to local space and the step is not scaled by deltaTime, so
        // _moveDirection is a per-frame offset along the bullet's own axes.
        _thisTransform.Translate(_moveDirection);
    }

    private void updateRadian()
    {
        _thisTransform.position += _radianMoveDirection;

        float tempGangle = -this._groupAngle - ANGLE_SPEED * this._lineId;
        _thisTransform.position = BJGameTools.getInstance().getPostionFromAngle(0.1f, tempGangle + 1f, _thisTransform.position);
    }

    public override void beginTrachUpdate()
    {
        // Unlike the other bullets here, the spawn angle is applied as given, not negated.
        base.transform.rotation = Quaternion.Euler(0f, 0f, _angle) * base.transform.rotation;
        if (_speedMax == 0f)
        {
            _speedMax = _speed;
        }
        changeState(STATE_NORMAL);
    }
}
