/*
 * Draws five overlapping star outlines of pooled bullets, one bullet per star per tick, then
 * drives them through timed phases held in _state: drawing, a move that gives each star its own
 * direction, a second controlled motion per side, and a release. updateAutoFire starts a cycle
 * only from the normal state. updateBase runs the active phase, and each changeState call runs
 * that phase's setup on entry. The bullets are kept in _groups by star, side and position so every
 * phase can reach them, and the over state frees them and drops straight back to normal.
 */
using UnityEngine;

public class EnemyLSuperStar : EnemyLauncherFree
{
    private const float STAR_TOP_ANGLE = 36f;
    private const int STATE_NORMAL = 0;
    private const int STATE_FIRE = 1;
    private const int STATE_CONTROLLED_MOVE = 2;
    private const int STATE_CONTROLLED_RADIAN = 3;
    private const int STATE_OVER = 4;
    /// <summary>
    /// Distance between consecutive bullets on a side; the next corner is taken one step past the
    /// twelfth bullet, so each side spans 240.
    /// </summary>
    private const float _bulletLimit = 20f;
    private const int _groupLineNum = 12;

    /// <summary>
    /// Sized in startBase to _groupNum × _sideMax × _groupLineNum, 5 × 5 × 12 = 300 slots; a slot
    /// holds null when its shot was skipped.
    /// </summary>
    private GameObject[][][] _groups;
    public float _fireStarSpeedTime = 0.1f;
    public float _moveTime = 3.5f;
    
    private int _groupNum = 5;
    private float _starRadius = 240f;
    private float _starAngle = 180f;
    private int _sideMax = 5;
    private float _radianRoateTime = 60f;


    private int _state;
    private float _starRadiusSpeedCount;
    private float _startAngleCount;
    private float _fireStarSpeedCount;
    private int _fireGroupCount;
    private int _fireLineCount;
    private float _groupMoveTimeCount;
    private int _sideCount;
    private Vector3 _target;
    private float _radianRoateTimeCount;

    void initData()
    {
        _fireStarSpeedCount = 0;
        _fireGroupCount = 0;
        _fireLineCount = 0;
        _sideCount = 0;
        _starRadiusSpeedCount = 0;
        _groupMoveTimeCount = 0;
        _radianRoateTimeCount = 0f;
    }

    /// <summary>
    /// Entering STATE_OVER recurses into STATE_NORMAL, so _state never rests at STATE_OVER; only
    /// STATE_FIRE resets the counters.
    /// </summary>
    void changeState(int state)
    {
        this._state = state;
        if (_state == STATE_FIRE)
        {
            initData();
        }
        else if (_state == STATE_CONTROLLED_MOVE)
        {
            initBulletMove();
        }
        else if (_state == STATE_CONTROLLED_RADIAN)
        {
            initBulletRadian();
        }
        else if (_state == STATE_OVER)
        {
            initOver();
            // Reloads the start delay counter for the next cycle.
            _autoStartDelayCount = _autoStartDelayTime;
            changeState(STATE_NORMAL);
        }
    }

    override protected void startBase()
    {
        _groups = new GameObject[_groupNum][][];
        for (int i = 0; i < _groupNum; i++)
        {
            _groups[i] = new GameObject[_sideMax][];

            for (int j = 0; j < _sideMax; j++)
            {
                _groups[i][j] = new GameObject[_groupLineNum];
            }
        }

        // The first corner is taken at _starRadius / 2 (120) and _starAngle; _target and
        // _startAngleCount are set only here and carry over between cycles, and a full cycle adds
        // 720 degrees, so the heading returns to 342 modulo 360.
        _target = BJGameTools.getInstance().getPostionFromAngle(this._starRadius / 2f, _starAngle, this._thisTransform.position);
        // Heading of the first side; each side adds 144, giving 342, 486, 630, 774 and 918 without
        // wrapping, which fall 72 degrees apart modulo 360.
        _startAngleCount =342f;
    }
    override protected void updateBase()
    {
        if (_state == STATE_FIRE)
        {
            updateFireStar();
        }
        else if (_state == STATE_CONTROLLED_MOVE)
        {
            updateControlledMove();
        }
        else if (_state == STATE_CONTROLLED_RADIAN)
        {
            updateControlledRadian();
        }
    }
    override protected void updateAutoFire()
    {
        // Cycles start only from the normal state, so auto-fire ticks that arrive while a star is
        // running are ignored.
        if (_state == STATE_NORMAL)
        {
            if (isDie())
            {
                destroyLancher();
                return;
            }

            changeState(STATE_FIRE);
        }
    }

    /**
     * 发射星星弹幕
     */
    void updateFireStar()
    {
        _fireStarSpeedCount += Time.deltaTime;
        if (_fireStarSpeedCount >= _fireStarSpeedTime)
        {
            // Each tick takes the next point along the current side, _starRadiusSpeedCount units
            // from its corner, and fires all five stars' bullets there with the same heading; the
            // stars separate only in the move phase.
            Vector3 pos = BJGameTools.getInstance().getPostionFromAngle(_starRadiusSpeedCount, _startAngleCount, _target);
            for (int i = 0; i < _groupNum; i++)
            {
                fire(i, _fireGroupCount, _fireLineCount, -_startAngleCount, pos);
            }
            _starRadiusSpeedCount += _bulletLimit;
            _fireLineCount++;

            // A side ends after _groupLineNum (12) ticks, with bullets at 0, 20 and so on up to
            // 220 from its corner; after five sides, 300 bullets if none were skipped, the move
            // phase begins.
            if (_fireLineCount >= _groupLineNum)
            {
                // The end of a finished side, one step past its last bullet, becomes the corner
                // where the next side starts.
                _target = BJGameTools.getInstance().getPostionFromAngle(_starRadiusSpeedCount, _startAngleCount, _target);

                _startAngleCount += 144f;
                _sideCount++;

                _fireLineCount = 0;
                _fireGroupCount++;
                _starRadiusSpeedCount = 0;

                if (_fireGroupCount >= _sideMax)
                {
                    this.changeState(STATE_CONTROLLED_MOVE);
                }
            }


            // The timer resets to 0 instead of carrying the overshoot, so each tick waits at least
            // _fireStarSpeedTime, and 60 ticks at 0.1 take at least 6 seconds.
            _fireStarSpeedCount = 0;
        }
    }

    void fire(int arrayCount, int groupId, int lineCount, float angle, Vector3 postion)
    {
        _groups[arrayCount][groupId][lineCount] = null;
        if (GameUpdate.isClearEnemyBulletFire())
            return;
        EnemyBulletStack go = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, this._bulletType, postion);
        if (go == null)
        {
            return;
        }
        go.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
        BulletSuperStar b = (BulletSuperStar)go.getBulletBase();
        if (b == null)
        {
            Debug.LogError("This Bullet not EnemyBulletBase");
            return;
        }
        // The slot is cleared first and the bullet stored only after the pool and cast checks
        // pass, so a skipped shot leaves a null slot that the later phases step over.
        _groups[arrayCount][groupId][lineCount] = go.gameObject;

        this.SetBulletAtk(this._thisTransform, b, 0);
        // The bullet heading is the negated side heading, for example -342 for the first side.
        b.setAngle(angle);
        b.setSpeed(this._bulletSpeed);
        b.setSpeedMax(this._BulletSpeedMax);
        b.setAccelerometer(this._bulletAccelerometer);

        b.setStarId(arrayCount);
        b.setGroupId(groupId);
        b.setLineId(lineCount);
        b.setGroupAngle(angle);
        b.beginTrachUpdate();
    }

    /**
     * 受控运动
     */
    void initBulletMove()
    {
        for (int i = 0; i < _groups.Length; i++)
        {
            GameObject[][] array = _groups[i];
            if (array == null)
            {
                continue;
            }
            // Star i's push is up × 1.6 rotated by -(54 + 72i) degrees about z, giving 54, 126,
            // 198, 270 and 342 for the five stars.
            float offsetAngle = 54 + i * 72;
            Quaternion qt = Quaternion.Euler(0, 0, -offsetAngle);
            Vector3 moveA = qt * (Vector3.up * 1.6f);
            if (array == null)
            {
                continue;
            }
            for (int j = 0; j < array.Length; j++)
            {
                GameObject[] line = array[j];
                if (line == null)
                {
                    continue;
                }
                for (int l = 0; l < line.Length; l++)
                {
                    GameObject go = line[l];
                    if (go == null)
                    {
                        continue;
                    }
                    BulletSuperStar b = go.GetComponent<BulletSuperStar>();
                    b.beginMove(moveA);
                }
            }
        }
    }
    void updateControlledMove()
    {
        // Counts calls, not seconds, so the move phase ends on the 181st call whatever the frame
        // length.
        _groupMoveTimeCount++;
        if (_groupMoveTimeCount > 180)
        {
            this.changeState(STATE_CONTROLLED_RADIAN);
            return;
        }
    }

    /**
     * 受控回旋
     */
    void initBulletRadian()
    {
        for (int i = 0; i < _groups.Length; i++)
        {
            GameObject[][] arraySide = _groups[i];
            if (arraySide == null)
            {
                continue;
            }
            for (int j = 0; j < arraySide.Length; j++)
            {
                GameObject[] line = arraySide[j];
                if (line == null)
                {
                    continue;
                }
                // The direction depends only on the side index, so side j of all five stars shares
                // it: 267, 411, 555, 699 and 843 degrees for j = 0 to 4, scaled to 0.1.
                float offsetAngle = 267 + j * 144;
                Quaternion qt = Quaternion.Euler(0, 0, -offsetAngle);
                Vector3 moveA = qt * Vector3.up * 0.1f;

                for (int l = 0; l < line.Length; l++)
                {
                    GameObject go = line[l];
                    if (go == null)
                    {
                        continue;
                    }
                    BulletSuperStar b = go.GetComponent<BulletSuperStar>();
                    b.beginRadian(moveA);
                }
            }
        }
    }
    void updateControlledRadian()
    {
        // Adds the fixed step on each call, so the phase lasts _radianRoateTime / fixedDeltaTime
        // calls, which is 3000 with 60 and a 0.02 step.
        _radianRoateTimeCount += Time.fixedDeltaTime;
        if (_radianRoateTimeCount > _radianRoateTime)
        {
            changeState(STATE_OVER);
        }
    }

    /**
     * 结束效果
     */
    void initOver()
    {
        for (int i = 0; i < _groups.Length; i++)
        {
            GameObject[][] arraySide = _groups[i];
            if (arraySide == null)
            {
                continue;
            }
            for (int j = 0; j < arraySide.Length; j++)
            {
                GameObject[] line = arraySide[j];
                if (line == null)
                {
                    continue;
                }
                for (int l = 0; l < line.Length; l++)
                {
                    GameObject go = line[l];
                    if (go == null)
                    {
                        continue;
                    }
                    BulletSuperStar b = go.GetComponent<BulletSuperStar>();
                    // Later positions on each side get larger arguments: 0, 10 and so on up to 110
                    // for the twelve bullets.
                    b.beginFree(l * 10);
                }
            }
        }
    }
}
