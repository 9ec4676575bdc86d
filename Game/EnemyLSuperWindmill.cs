/*
 * Builds a ring of curved bullet arms around the launcher and animates it through a sequence of
 * states by rewriting every bullet's position and rotation each frame. An auto-fire tick in the
 * initial state creates the arms and enters diffusion. There the pivot radius grows to _miniRadius
 * and the bullet spacing swells and then settles. Shrink then pulls the arms in and over pushes
 * them back out; at full radius the bullets are set free, the references cleared and the initial
 * state restored. _buttles holds the bullets by arm and position, while _diffusionSpeed,
 * _deffusionSectorSpeed and roteSpeed carry the radius, spacing and spin between frames.
 */
using UnityEngine;

public class EnemyLSuperWindmill : EnemyLauncherBase
{
    protected const int SECTOR_HEIGHT = 30;
    protected const int STATE_INITIAL = 0;
    protected const int STATE_EXECUTE_DIFFUSION = 1;
    protected const int STATE_EXECUTE_DIFFUSION_DELAY = 2;
    protected const int STATE_EXECUTE_SHRINK = 3;
    protected const int STATE_OVER = 4;

    public int _rowNum = 36;
    public int _lineNum = 6;
    public float _miniRadius = 200f;
    /// <summary>
    /// Spacing between bullets when an arm is created; the animated spacing is kept in
    /// _deffusionSectorSpeed.
    /// </summary>
    private float _sectorHeight= SECTOR_HEIGHT;
    /// <summary>
    /// Each further bullet on an arm turns 18 degrees more, which bends the arm.
    /// </summary>
    private float _sectorSpeedAngle = 18f;
    public float _diffusionTime;//扩张时间
    
    public float _shrinkTime;

    private int _state;//控制状态
    private float _sectorHeightMax = 36;
    /// <summary>
    /// _rowNum arms of _lineNum slots each; creation fills slots 1 to _lineNum - 1 of an arm, and
    /// null entries are skipped whenever bullets are moved.
    /// </summary>
    private GameObject[][] _buttles;
    private float _diffusionSpeed;//扩张系数
    private float _deffusionSectorSpeed;//每圈子弹扩张速度系数
    private float _bigSpeed;//扩张速度
    private float _sectorSpeed;
    private bool isSectorShrink;
    private float roteSpeed;

    private float diffusionDelayCount;
    private float diffusionDelayTime=0.3f;
    override protected void startBase()
    {
        _buttles = new GameObject[_rowNum][];
        for (int i = 0; i < _rowNum; i++)
        {
            _buttles[i] = new GameObject[_lineNum];
        }
    }
    override protected void updateBase()
    {
        base.updateBase();
        if (_state == STATE_EXECUTE_DIFFUSION)
        {
            updateDiffusion();
        }
        else if (_state == STATE_EXECUTE_DIFFUSION_DELAY)
        {
            
        }
        else if (_state == STATE_EXECUTE_SHRINK)
        {
            updateDiffusion2();
        }
        else if (_state == STATE_OVER)
        {
            updateDiffusion3();
        }
    }

    /// <summary>
    /// Only the diffusion and shrink states run setup on entry, and diffusion also loads the 0.3
    /// second hold timer.
    /// </summary>
    protected void changeState(int state)
    {
        _state = state;
        if (_state == STATE_EXECUTE_DIFFUSION)
            {
                setDeffusionDelay();
                setDiffusionValue();
            }
            else if (_state == STATE_EXECUTE_DIFFUSION_DELAY)
            {

            }
            else if (_state == STATE_EXECUTE_SHRINK)
            {
                setDiffusionValue2();
            }
            else if (_state == STATE_OVER)
            {

            }
       
    }


    override protected void updateAutoFire()
    {
        if (_state == STATE_INITIAL)
        {
            if (this.isDie())
            {
                this.destroyLancher();
                return;
            }
            playFireAudio();
            updateRotate();
        }
    }

    private void updateRotate()
    {
        int row=_rowNum/2;
        float _miniSpeed = 20f;
        // Integer division: 360 / 18 gives 20, but 360 / 7 would give 51, so seven arms would
        // cover only 357 degrees.
        float _miniSpeedAngle = 360/row;
        float angle=0;
        int arrayCount=0;
        //for i : 0 ~ row-1
        for (int i = 0; i < row; i++)
        {
            // With the defaults, arm i's pivot sits 20 units out at i × 20 degrees.
            this.createLineByRotate(_miniSpeed, angle,arrayCount,false);
            angle+=_miniSpeedAngle;
            arrayCount++;
        }
        angle = _miniSpeedAngle/2;
        //for i : 0 ~ row-1
        for (int i = 0; i < row; i++)
        {
            angle += _miniSpeedAngle;
            arrayCount++;
        }
        changeState(STATE_EXECUTE_DIFFUSION);
    }

    private void createLineByRotate(float speed, float angle,int arrayCount,bool isReverse)
    {
        Vector3 pos = this._thisTransform.position;
        // Angles run clockwise from up: y takes the cosine and x the sine, so 90 degrees points
        // along +x.
        float angle2 = angle * BJGameTools.DEGREES_TO_RADIANS;
        float addY = Mathf.Cos(angle2) * speed;
        float addX = Mathf.Sin(angle2) * speed;
        pos.y += addY;
        pos.x += addX;
        

        createLine(pos, angle, isReverse, _buttles[arrayCount]);
    }

    private void updateLineByRotate(float speed, float angle, int arrayCount, bool isReverse)
    {
        Vector3 pos = this._thisTransform.position;
        float angle2 = angle * BJGameTools.DEGREES_TO_RADIANS;
        float addY = Mathf.Cos(angle2) * speed;
        float addX = Mathf.Sin(angle2) * speed;
        pos.y += addY;
        pos.x += addX;

        GameObject go = _buttles[arrayCount][0];
        // Slot 0 is placed on the pivot, then the rest of the arm is laid out from there with the
        // current spacing.
        this.setButtlePosAndAngle(go, pos, -angle);
        updateLine(pos, angle, isReverse, _buttles[arrayCount]);
    }

    private GameObject createBullet(Vector3 pos, float angle, float speed, float speedMax, float accelerometer)
    {
        if (GameUpdate.isClearEnemyBulletFire())
            return null;
        EnemyBulletStack go = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, this._bulletType, pos);
        if (go == null)
        {
            return null;
        }
        if (BJGameTools.getInstance().getEnemyBulletParent() == null)
        {
            return null;
        }
        go.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
        EnemyBulletBase b = go.getBulletBase();
        if (b == null)
        {
            Debug.LogError("This Bullet not EnemyBulletBase");
            return null;
        }
        this.SetBulletAtk(this._thisTransform, b, 0);
        b.setAngle(angle);
        b.setSpeed(speed);
        b.setSpeedMax(speedMax);
        b.setAccelerometer(accelerometer);
        b.beginTrachUpdate();
        return go.ThisGameObj;
    }

    private void createLine(Vector3 pos, float parentAngle, bool isReverse, GameObject[] buttles)
    {
        Vector3 pos2 = pos;
        float speed = _sectorHeight;
        float sectorSpeedAngle = _sectorSpeedAngle;

        float angle = sectorSpeedAngle;
        if (isReverse)
        {
            angle = -sectorSpeedAngle;
        }
        float angle3 = BJGameTools.DEGREES_TO_RADIANS * parentAngle;

        // Places _lineNum - 1 bullets, each _sectorHeight past the last along a heading that grows
        // by 18 degrees; with parentAngle 0 the first step is at 18 degrees, about (9.3, 28.5),
        // and the next is at 36 degrees.
        for (int i = 0; i < _lineNum - 1; i++)
        {
            float angle2 = BJGameTools.DEGREES_TO_RADIANS * angle;
            float addY = Mathf.Cos(angle3 + angle2) * speed;
            float addX = Mathf.Sin(angle3 + angle2) * speed;
            pos2.x += addX;
            pos2.y += addY;
            // The bullet is given the heading its own step was taken along, before the next turn
            // is added.
            float realAngle = angle + parentAngle;
            GameObject go = createBullet(pos2, realAngle, _bulletSpeed, _BulletSpeedMax, _bulletAccelerometer);
            buttles[i + 1] = go;
            if (isReverse)
            {
                angle -= sectorSpeedAngle;
                
            }
            else
            {
                angle += sectorSpeedAngle;
            }
      
        }

    }

    private void updateLine(Vector3 pos, float parentAngle, bool isReverse, GameObject[] buttles)
    {
        Vector3 pos2 = pos;
        // Same walk as createLine but spaced by the animated _deffusionSectorSpeed; while that is
        // 0, every bullet of an arm sits on the pivot.
        float speed = _deffusionSectorSpeed;
        float sectorSpeedAngle = _sectorSpeedAngle;
        float angle = sectorSpeedAngle;
        if (isReverse)
        {
            angle = -sectorSpeedAngle;
        }
        float angle3 = BJGameTools.DEGREES_TO_RADIANS * parentAngle;

        for (int i = 0; i < _lineNum - 1; i++)
        {
            float angle2 = BJGameTools.DEGREES_TO_RADIANS * angle;
            float addY = Mathf.Cos(angle3 + angle2) * speed;
            float addX = Mathf.Sin(angle3 + angle2) * speed;
            pos2.x += addX;
            pos2.y += addY;

            GameObject go = buttles[i + 1];
            // Negated because headings here are measured clockwise, while a positive Euler z turn
            // is counterclockwise.
            this.setButtlePosAndAngle(go, pos2, -(angle + parentAngle));
             if (isReverse)
            {
                angle -= sectorSpeedAngle;
                
            }
            else
            {
                angle += sectorSpeedAngle;
            }
        }
      
    }

    private void setButtlePosAndAngle(GameObject buttle, Vector3 pos, float angle)
    {
        // Lets every pass walk all slots, including those left null by creation or by a failed
        // pool fetch.
        if (buttle == null)
        {
            return;
        }
        buttle.transform.position = pos;
        buttle.transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    private void setDiffusionValue()
    {
        // The rate comes from a 0.7 share of _miniRadius: 200 gives an offset of 60, so _bigSpeed
        // = _diffusionTime / 60 and the radius grows by 60 / _diffusionTime per second; radius and
        // spacing then restart at 0.
        _diffusionSpeed = this._miniRadius*0.7f; 
        float offsetSpeed=_miniRadius-_diffusionSpeed;
        _bigSpeed = _diffusionTime / offsetSpeed;
        // Spacing grows by 30 / (_diffusionTime + 1) per second; with _diffusionTime 2 that is 10
        // per second.
        _sectorSpeed = (_diffusionTime+1) / 30f;
        roteSpeed = 0;
        _diffusionSpeed = 0;
        _deffusionSectorSpeed = 0;
        isSectorShrink = false;
    }

    private void updateDiffusion()
    {
        int line = _rowNum / 2;
        // speed is read before the radius advances, so the arms are drawn at the previous frame's
        // radius.
        float speed = this._diffusionSpeed;
        float angle = 360 / line;

        // With _diffusionTime 0, _bigSpeed is 0 and the float division gives infinity, which the
        // clamp below turns into an immediate jump to _miniRadius.
        _diffusionSpeed+=Time.deltaTime/_bigSpeed;
        if (_diffusionSpeed >= _miniRadius)
        {
            _diffusionSpeed = _miniRadius;
            if (!isSectorShrink)
            {
                // Spacing grows only once the radius is full, up to _sectorHeightMax (36).
                _deffusionSectorSpeed+=Time.deltaTime /_sectorSpeed;
                if (_deffusionSectorSpeed >=_sectorHeightMax)
                {
                    isSectorShrink = true;
                }
            }
            else 
            {
                // Once the spacing reaches _sectorHeightMax it shrinks at 5 units a second back to
                // SECTOR_HEIGHT, then waits out the hold timer before shrinking.
                _deffusionSectorSpeed -=Time.deltaTime*5;
                if (_deffusionSectorSpeed <= SECTOR_HEIGHT)
                {
                    _deffusionSectorSpeed = SECTOR_HEIGHT;
                    // The hold timer counts down only on frames where the spacing sits clamped at
                    // SECTOR_HEIGHT.
                    updateDiffusionDelay();
                }
            }
        }

        float groundAngle = this.roteSpeed;
        int arrayCount = 0;
        for (int i = 0; i < line; i++)
        {
            updateLineByRotate(speed, groundAngle, arrayCount, false);
            groundAngle += angle;
            arrayCount++;
        }
        // The second half of the arms is offset by half a step, 10 degrees by default, and curves
        // the other way.
        groundAngle = angle / 2 + this.roteSpeed;
        for (int i = 0; i < line; i++)
        {
            updateLineByRotate(speed, groundAngle, arrayCount, true);
            groundAngle += angle;
            arrayCount++;
        }
        // Spin is added on each call and is not scaled by frame time.
        this.roteSpeed += 0.1f;
    }



    private void setDiffusionValue2()
    {
        // offsetSpeed is 0.2 × _miniRadius, 40 for 200, so the radius now shrinks by 40 /
        // _diffusionTime per second and the spacing by 30 / _diffusionTime per second.
        float offsetSpeed = _miniRadius - _miniRadius * 0.8f;
        _bigSpeed = _diffusionTime / offsetSpeed;
        _sectorSpeed= _diffusionTime / 30f;
        
    }

    private void updateDiffusion2()
    {
        int line = _rowNum / 2;
        float speed = this._diffusionSpeed;
        float angle = 360 / line;

        _diffusionSpeed -= Time.deltaTime / _bigSpeed;
        // The radius stops at a tenth of _miniRadius (20), then the spacing shrinks to 3 and the
        // over state begins; from 200 that is 180 units at 40 / _diffusionTime per second, or 4.5
        // × _diffusionTime seconds.
        if (_diffusionSpeed <= _miniRadius*0.1f)
        {
            _diffusionSpeed = _miniRadius*0.1f;
            _deffusionSectorSpeed -= Time.deltaTime / _sectorSpeed;

            if (_deffusionSectorSpeed <= 3f)
            {
                _deffusionSectorSpeed = 3f;
                changeState(STATE_OVER);
            }
        }

        float groundAngle = this.roteSpeed;
        int arrayCount = 0;
        for (int i = 0; i < line; i++)
        {
            updateLineByRotate(speed, groundAngle, arrayCount, false);
            groundAngle += angle;
            arrayCount++;
        }
        groundAngle = angle / 2 + this.roteSpeed;
        for (int i = 0; i < line; i++)
        {
            updateLineByRotate(speed, groundAngle, arrayCount, true);
            groundAngle += angle;
            arrayCount++;
        }
        this.roteSpeed += 0.5f;


    }

    private void updateDiffusion3()
    {
        int line = _rowNum / 2;
        float speed = this._diffusionSpeed;
        float angle = 360 / line;

        // Expands at the same rate the shrink used, because _bigSpeed is not recomputed on
        // entering the over state.
        _diffusionSpeed += Time.deltaTime / _bigSpeed;
        if (_diffusionSpeed >= _miniRadius )
        {
            _diffusionSpeed =_miniRadius;
            changeState(STATE_INITIAL);
            _autoStartDelayCount = _autoStartDelayTime;
            // setShrink must run before the slots are cleared because it reads them; after
            // clearing, the arm updates later in this call find only nulls and move nothing.
            setShrink();
            for (int i = 0; i < _rowNum; i++)
            {
                for (int j = 0; j < _lineNum; j++)
                {
                    _buttles[i][j] = null;
                }
            }
        }
        // Spacing keeps growing with no upper clamp during this phase.
        _deffusionSectorSpeed += Time.deltaTime / _sectorSpeed;
        
        if (_deffusionSectorSpeed >= _sectorHeightMax)
        {
        }

        float groundAngle = this.roteSpeed;
        int arrayCount = 0;
        for (int i = 0; i < line; i++)
        {
            updateLineByRotate(speed, groundAngle, arrayCount, false);
            groundAngle += angle;
            arrayCount++;
        }
        groundAngle = angle / 2 + this.roteSpeed;
        for (int i = 0; i < line; i++)
        {
            updateLineByRotate(speed, groundAngle, arrayCount, true);
            groundAngle += angle;
            arrayCount++;
        }
        this.roteSpeed += 0.5f;
    }

    private void setDeffusionDelay()
    {
        diffusionDelayCount = diffusionDelayTime;
    }

    private void updateDiffusionDelay()
    {
        diffusionDelayCount -= Time.deltaTime;
        
        if (diffusionDelayCount <= 0)
        {
            diffusionDelayCount = 0;
            changeState(STATE_EXECUTE_SHRINK);
        }
    }
    private void setShrink()
    {
        for (int i = 0; i < _rowNum; i++)
        {
            for (int j = 0; j < _lineNum; j++)
            {
                GameObject obj = _buttles[i][j];
                if (obj == null)
                {
                    continue;
                }

                ButtleRotateWindmill controller =obj.GetComponent<ButtleRotateWindmill>();
                // Marks every bullet still held as free before the launcher drops its references
                // to them.
                controller.setIsFree(true);
            }
        }
    }


}
