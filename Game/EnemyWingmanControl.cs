/*
 * Boss wingman with three states. In the wingman state it keeps its own wingman hp and forwards
 * each hit to the boss's EnemyNormalControl. In the change state it ignores hits, and in the enemy
 * state it uses the inherited hp and explodes on contact with the hero. Boss3 behaviour components
 * are fetched in Awake and switched on by the change methods. When wingman hp runs out, it turns
 * into an enemy, spawns an explosion and enables its lock-hero behaviour 0.4s later.
 */
using UnityEngine;

public class EnemyWingmanControl : EnemyControlBase
{
    /// <summary>
    /// _state defaults to 0, the wingman state, until an init or change method sets it.
    /// </summary>
    private const int STATE_BOSS_WINGMAN = 0;
    private const int STATE_CHANGE = 1;
    private const int STATE_ENEMY = 2;
    public const float HURT_COLOR_TIME = 0.1f;
    public int _state;
    /// <summary>
    /// Wingman health, separate from the base hp and used only in the wingman state.
    /// </summary>
    private float _wingmanHp;
    /// <summary>
    /// Must be assigned for the wingman state, because it gates hits through isCol and receives
    /// forwarded damage.
    /// </summary>
    public EnemyNormalControl _bossNormalControl;
    private Boss3WingmanLockHero _boss3WingmanLockHero;
    private Boss3WingmanInScene _boos3WingmanInScene;
    private Boss3WingmanAtk _boss3WingmanAtk;
    private Boss3WingmanLocalMove _boss3WingmanLocalMove;
    private bool isBoss4Wingman;
    private bool _isStartHurtColor;
    private float hurtColorTime = HURT_COLOR_TIME;
    private Color hurtColor = new Color(0.3f,  0.53f, 0.87f);
    private Renderer _renderer;
    public bool _isHeroBombHurt = true;         // 是否被英雄炸弹伤害

    public SkeletonAnimation _animation;
    private Buttle_Owner_Type _ownerType;

    /// <summary>
    /// Each behaviour may be missing, and the change methods below return early in that case.
    /// </summary>
    protected override void initAwakeBase()
    {
        this._boss3WingmanLockHero = this.GetComponent<Boss3WingmanLockHero>();
        this._boos3WingmanInScene = this.GetComponent<Boss3WingmanInScene>();
        this._boss3WingmanAtk = this.GetComponent<Boss3WingmanAtk>();
        this._boss3WingmanLocalMove = this.GetComponent<Boss3WingmanLocalMove>();
    }

    protected override void initStartBase()
    {
    }

    public bool isHeroBombHurt()
    {
        return _isHeroBombHurt;
    }
    public void changeState(int state)
    {
        _state = state;
    }
    public void initWingmanBoss3Data(float hp)
    {
        _wingmanHp = hp;
        changeState(STATE_BOSS_WINGMAN);
    }

    /// <summary>
    /// Boss 4 wingmen start in the change state and deactivate themselves when they die.
    /// </summary>
    public void initWingmanBoss4Data()
    {
        changeState(STATE_CHANGE);
        isBoss4Wingman = true;                  // 第四关Boss模式
    }
    public void changeNormalEnemy()
    {
        changeState(STATE_ENEMY);
    }

    public void changeLocalMove()
    {
        if (_boss3WingmanLocalMove == null)
        {
            return;
        }
        _boss3WingmanLocalMove.enabled = true;
        _boss3WingmanLocalMove.startMove();
    }

    public void changeWingmanInScene()
    {
        if (_boos3WingmanInScene == null)
        {
            return;
        }
        _boos3WingmanInScene.enabled = true;
    }

    public void changeWingmanAtk(int n)
    {
        if (_boss3WingmanAtk == null)
        {
            return;
        }
        _boss3WingmanAtk.enabled = true;
        _boss3WingmanAtk.Atk(n);
    }



    public override void destroyPlane()
    {
        if (enemyType == eEnemyType.boss)
        {
            GameUpdate.getInstance.DestroyInScreenEnemyBullet();                        // Boss击败中止Boss子弹射击主角
        }
        _transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike EnemyNormalControl, no score is added here, only the kill count for the stored owner.
    /// </summary>
    public void dieUpdate()
    {
        _boxCollider2d.enabled = false;

        // 这个敌人死了
        playDieAudio();

        DropItem();
        SetIsDie(true);
        
		CountKillEnemyNum (this.enemyType,_ownerType);
		
		
		if(this.isBoss4Wingman)
		{
			this.gameObject.SetActive(false);
		}
    }

    /// <summary>
    /// EnemyNormalControl counts wingmen in this state to split shared damage.
    /// </summary>
    public bool isHurt()
    {
        return _state == STATE_BOSS_WINGMAN ? true : false;
    }

    /// <summary>
    /// Damage shared out by the boss only lowers wingman hp and is not forwarded back, so the boss
    /// is not hit twice. Outside the wingman state it is ignored.
    /// </summary>
    public void coerceHurt(float atk,Buttle_Owner_Type ownerType)
    {
        if (_state == STATE_BOSS_WINGMAN)
        {
            if (_bossNormalControl.isCol() == false)
            {
                return;
            }
            _wingmanHp -= atk;
            if (_wingmanHp <= 0.0f)
            {
                changeState(STATE_ENEMY);
                EnemyBomManage.getInstance().instantiateEnemyBomByName(_animation.skeletonDataAsset.name, this.gameObject);
                // The 0.4s delay lets the explosion play before showBlast enables
                // Boss3WingmanLockHero.
                Invoke("showBlast", 0.4f);                                                                  // 延迟爆炸，动画放完爆掉
            }
            return;
        }
    }

    /// <summary>
    /// In the wingman state the full hit goes to the boss with isShowHurt false and also to wingman
    /// hp. For example, a 40 hit with 100 wingman hp leaves the boss 40 lower and the wingman at
    /// 60. In the change state hits do nothing.
    /// </summary>
    public void Hurt(float atk, Buttle_Owner_Type ownerType)
    {
        if (_state == STATE_CHANGE)
        {
            return;
        }
        else if (_state == STATE_BOSS_WINGMAN)
        {
            if (_bossNormalControl.isCol() == false)
            {
                return;
            }
            _bossNormalControl.Hurt(atk, ownerType, false);
            _wingmanHp -= atk;
            if (_wingmanHp <= 0.0f)
            {
                changeState(STATE_ENEMY);
                EnemyBomManage.getInstance().instantiateEnemyBomByName(_animation.skeletonDataAsset.name, this.gameObject);

                Invoke("showBlast", 0.4f);                                                                  // 延迟爆炸，动画放完爆掉
            }
            playHurtAudio();
            startHurtColor();
            return;
        }
        
        // In the enemy state the inherited hp is used.
        float currentHp = GetHP();
        currentHp -= atk;

        this.SetHP(currentHp);
        if (this.GetHP() <= 0)
        {
            this.SetHP(0.0f);
            this.UpdateHpBar(0);
            _ownerType = ownerType;
			if(_isDieLevelWin)
			{
			}
			else
			{
				dieUpdate();
			}
        }
        else
        {
            this.SetHP(currentHp);
            UpdateHpBar(currentHp);
            playHurtAudio();
        }
    }

    public void showBlast()
    {
        _boss3WingmanLockHero.enabled = true;
    }

    /// <summary>
    /// Bullets are ignored in the change state. Touching the hero destroys this object only in the
    /// enemy state, with an explosion when an animation is set.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (_boxCollider2d.enabled == false)
        {
            return;
        }
        if (_state == STATE_CHANGE)
        {
            return;
        }
        if (other.CompareTag(heroBullet) )
        {
            GameUpdate.gamePool.InitializeEnemyHurtEffect(other.gameObject.transform.position);
            int atk = other.gameObject.GetComponent<HeroBulletControlBase>().GetAtk();
            Buttle_Owner_Type ownerType = other.gameObject.GetComponent<HeroBulletControlBase>().OwnerType;
            Hurt(atk,ownerType);
            this.gameObject.GetComponent<EnemyControlBase>().SetIsLock(false);
        }
        if (other.CompareTag(herotag) && _state == STATE_ENEMY)
        {
            if(_animation)
            EnemyBomManage.getInstance().instantiateEnemyBomByName(_animation.skeletonDataAsset.name, this.gameObject);
            GameObject .Destroy(this.gameObject);
        }
    }


    void LateUpdate()
    {
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }
        updateHurtColor();
    }

    public void startHurtColor()
    {
    }
    private void updateHurtColor()
    {

        if (_isStartHurtColor)
        {
            hurtColorTime -= Time.deltaTime;
			Material[] ms= _renderer.materials;
			for (int i = 0; i < ms.Length; i++)
			{
				ms[i].SetColor("_Color", hurtColor);
				if(hurtColorTime <= 0){
					ms[i].SetColor("_Color", Color.white);
				}
			}
			if(hurtColorTime <= 0){
				hurtColorTime = HURT_COLOR_TIME;
				_isStartHurtColor = false;
			}
        }
	}
}
