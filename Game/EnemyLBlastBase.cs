/*
 * Fires one blast bullet per auto-fire tick at _fireAngle and loads it with the debris and spread
 * settings held on this launcher. startBase caches the debris prefab's name and
 * setBlastRandomAngle stores an angle range. fire copies both, along with the inspector values,
 * into each bullet it takes from the enemy pool, then starts that bullet. Subclasses reuse fire
 * for multi-shot volleys.
 */
using UnityEngine;

public class EnemyLBlastBase : EnemyLauncherBase
{
    public float _blastDelayTime = 1f;
    public GameObject _debrisPrefabs;

    public buttle_type _debrisBulletType = buttle_type.enemy_buttle_one;
    public int _debrisBulletNum=10;
    public float _fireAngle=180f;

    public float _blastSpeed = 200;//子弹散开速度
    public float _blastSpeedMax = 300;//子弹散开最大的速度
    public float _blastAccelerometer = 1;//子弹加速度
    public float _blastRandomSpeed = 100f;//子弹的速度随机浮动

    public int _lineCount = 1;//子弹散开的行数
    public float _lineSpeedAdd = 20f;//子弹每行的速度增加值

    /// <summary>
    /// Stays null when no debris prefab is assigned, and that null is what fire passes to
    /// setShotBulletName.
    /// </summary>
    private string _debrisPrefabsName;
    /// <summary>
    /// Set only through setBlastRandomAngle; until then both are 0 and every bullet is given a
    /// range of 0 to 0.
    /// </summary>
    private float _blastAngleMini;
    private float _blastAngleMax;
    
    public void setBlastRandomAngle(float angleMini,float angleMax)
    {
        this._blastAngleMini = angleMini;
        this._blastAngleMax = angleMax;
    }
    override protected void startBase()
    {
        if (_debrisPrefabs)
        {
            this._debrisPrefabsName = _debrisPrefabs.name;
        }
    }
    override protected void updateBase()
    {
    }

    override protected void updateAutoFire()
    {
        // A dead launcher removes itself on its next tick instead of firing.
        if (this.isDie())
        {
            this.destroyLancher();
            return;
        }
        playFireAudio();
        fire(this._fireAngle, false);
    }

    protected void fire(float angle,bool isShot)
    {
        // While enemy bullet fire is being cleared, no bullet is taken from the pool.
        if (GameUpdate.isClearEnemyBulletFire())
            return;
        EnemyBulletStack go = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, this._bulletType, _thisTransform.position);
        if (go == null)
        {
            return;
        }
        go.transform.parent = BJGameTools.getInstance().getEnemyBulletParent().transform;
        BulletBlastShot b = (BulletBlastShot)go.getBulletBase();
        if (b == null)
        {
            Debug.LogError("This Bullet not EnemyBulletBase");
            return;
        }
        b.setLineCount(_lineCount);
        b.setLineSpeedAdd(_lineSpeedAdd);
        // The random speed comes first, then the angle range, then the spread's base speed, its
        // cap and its acceleration.
        b.setBlastRandomAngle(_blastRandomSpeed, _blastAngleMini, _blastAngleMax, _blastSpeed, _blastSpeedMax, _blastAccelerometer);
        this.SetBulletAtk(this._thisTransform, b, 0);
        b.setShotBulletName(_debrisPrefabsName);
        b.setDebrisBulletType(_debrisBulletType);
        b.setDebrisBulletNum(_debrisBulletNum);
        b.setBlastDelayTime(_blastDelayTime);
        b.setIsShot(isShot);
        b.setAngle(angle);
        b.setSpeed(this._bulletSpeed);
        b.setSpeedMax(this._BulletSpeedMax);
        b.setAccelerometer(this._bulletAccelerometer);
        // Called only after every setter, so the bullet begins with this launcher's values.
        b.beginTrachUpdate();
    }
}
