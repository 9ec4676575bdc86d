/*
 * Replaces the base auto-fire timing with a cycle of a start delay followed by a fire window, and
 * runs a state dispatch on each frame once the start delay has passed. In the diffusion state it
 * fires one pooled bullet at angle 0 every _autoSleepTime seconds; the rotate state has no work.
 */
using UnityEngine;

public class EnemyLWindmill : EnemyLauncherBase
{
    
    protected const int STATE_INITIAL = 0;
    protected const int STATE_EXECUTE_DIFFUSION = 1;
    protected const int STATE_EXECUTE_ROTATE = 2;
    protected const int STATE_OVER = 3;
    
    public int _allAngle=360;
    public int _rowNum = 10;
    public int _lineNum = 4;
    
    public float _diffusionTime;
    public float _rotateTime;


    private int state;
    private System.Collections.Generic.List<GameObject> buttles;

    override protected void startBase()
    {
        
    }
    override protected void updateBase()
    {
    

    }

    override protected void updateAutoTime()
    {
        if (!_isAutoFire)
        {
            return;
        }

        // With a start delay of 1 and a fire delay of 2, a cycle waits about one second,
        // dispatches every frame for about two, then reloads both counters; a start delay time of
        // zero or less never blocks, and a fire delay time of zero or less never reloads.
        float delayTime = Time.deltaTime;
        _autoStartDelayCount -= delayTime;
        if (_autoStartDelayCount > 0 && _autoStartDelayTime > 0)
        {
            return;
        }
        _autoFireDelayCount -= delayTime;
        if (_autoFireDelayCount < 0 && _autoFireDelayTime > 0)
        {
            _autoStartDelayCount = _autoStartDelayTime;
            _autoFireDelayCount = _autoFireDelayTime;
        }
        // Runs even on the frame the counters reload; the wait begins on the next frame.
        updateWindmill();
    }

    private void updateWindmill()
    {
        if (state == STATE_EXECUTE_DIFFUSION)
        {
            updateExecuteDiffusion();
        }
        else if (state == STATE_EXECUTE_ROTATE)
        {
            updateExecuteRotate();
        }
    }

    private void updateExecuteDiffusion()
    {
        float deltaTime = Time.deltaTime;
        _autoSleepCount -= deltaTime;
        // The sleep counter reloads to its full time without carrying the overshoot, so this state
        // fires at most once per _autoSleepTime seconds.
        if (_autoSleepCount <= 0)
        {
            _autoSleepCount = _autoSleepTime;
            updateAutoFire();
        }
    }

    private void updateExecuteRotate()
    {

    }

    override protected void updateAutoFire()
    {
        if (this.isDie())
        {
            this.destroyLancher();
            return;
        }
        playFireAudio();
        fire();
    }

    public override void fire()
    {
        if (GameUpdate.isClearEnemyBulletFire())
            return;
        EnemyBulletStack go = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, this._bulletType, this._thisTransform);
        if (go == null)
        {
            return;
        }
        go.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
        EnemyBulletBase b = go.getBulletBase();
        if (b == null)
        {
            Debug.LogError("This Bullet not EnemyBulletBase");
            return;
        }
        this.SetBulletAtk(this._thisTransform, b, 0);
        b.setAngle(0);
        b.setSpeed(this._bulletSpeed);
        b.beginTrachUpdate();
    }
}
