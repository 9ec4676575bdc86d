/*
 * Base component for enemy planes. In Awake it loads hp, max hp, five attack values, the score
 * value and countHpNum from EnemyManger for this type and level, choosing the single-player or
 * two-player table from StateManger. It then caches the sibling BossBase, the drop managers and
 * the BoxCollider2D, and only after that calls the initAwakeBase hook. Start caches the transform
 * and calls initStartBase. Subclasses call the protected helpers for sounds, drops, score and kill
 * counts, and Update counts down the hurt-sound cooldown.
 */
using UnityEngine;

public class EnemyControlBase : MonoBehaviour
{

    protected Transform _transform;
    /// <summary>
    /// Picks the hurt and death sounds, whether UpdateHpBar touches the boss bar, and which kill
    /// counter subclasses pass to CountKillEnemyNum.
    /// </summary>
    public eEnemyType enemyType = eEnemyType.small;

    protected string heroBullet = "heroBullet";
    protected string heroLaser = "heroLaser";
    protected string herotag = "hero";

	/// <summary>
	/// type is the key passed to getEnemyData and level is the index into its per-level table; both
	/// are read in Awake, so they must be set on the prefab or in the inspector, and level must be
	/// within the table's length.
	/// </summary>
	public int type = 101;
    public int level = 0;
	
	//是否死亡之后进入积分界面
	public bool _isDieLevelWin = false;

    private bool isLock;
    private bool isDie;

    private float hp;
    private float maxHp;
    /// <summary>
    /// Five attack values filled in order from atk1 to atk5; GetAtk indexes the array directly, so
    /// ids 0 to 4 are the only valid ones.
    /// </summary>
    private int[] _atk;

    private int addScoreNum;
    private int countHpNum;

    // 掉落道具相关
    protected BossBase _thisEnemeyBossBase;
    protected bossDropManager _bossDropManager;
	protected propsDropManager _propsDropManage ;
    protected BoxCollider2D _boxCollider2d;
	/// <summary>
	/// Drops spawn at the enemy's x and y but always on this fixed z.
	/// </summary>
	private float dropItemZ = 210f;
	
    #region 外部通用音效
    /// <summary>
    /// Seconds left before another hurt sound may play; playHurtAudio sets it to hurtTime and
    /// Update counts it down, never below zero.
    /// </summary>
    private float hurtTimeCount = 0f;
    private float hurtTime = 0.1f;         //最小间距为0.1秒   
    #endregion

    /// <summary>
    /// Hook run at the end of Awake, after the stat load and the component lookups, so overrides
    /// can use the cached components.
    /// </summary>
    protected virtual void initAwakeBase()
    {
    }

    void Awake()
    {
        initData();
        _thisEnemeyBossBase = GetComponent <BossBase>();
        _bossDropManager = GetComponent<bossDropManager>();
        _propsDropManage = GetComponent<propsDropManager>();
        // Subclasses switch this collider off on death to stop further trigger hits.
        _boxCollider2d = gameObject.collider2D.GetComponent<BoxCollider2D>();
        initAwakeBase();
    }

    /// <summary>
    /// Returns false when no BossBase is attached; otherwise returns whatever its isCol reports.
    /// </summary>
    public bool isEnemyCol()
    {
        BossBase bossBase = _thisEnemeyBossBase;
        if (bossBase)
        {
            if (bossBase.isCol())
            {
                return true;
            }
        }
        return false;
    }

    protected virtual void initStartBase()
    {
    }
    // Use this for initialization
    void Start()
    {
        // The cached transform is only set here, so code that runs before Start sees it as null.
        this._transform = transform;
        initStartBase();
    }
    protected void DropItem()
    {
        // Either drop manager is optional; when both are attached, money and items both spawn at
        // the same point.
        if (_bossDropManager != null)
        {
            _bossDropManager.SpawBossDropMoney(new Vector3(transform.position.x, transform.position.y, dropItemZ));
        }

        if (_propsDropManage != null)
        {
            _propsDropManage.SpawDropItems(new Vector3(transform.position.x, transform.position.y, dropItemZ));
        }
    }

    /// <summary>
    ///  受击播放声音
    /// </summary>

    protected void playHurtAudio()
    {
        // Throttles the sound: a hit at 0s plays and sets a 0.1s cooldown, a hit at 0.05s is
        // silent, and one at 0.12s plays again.
        if (hurtTimeCount > 0)
            return;

        hurtTimeCount = hurtTime;

        // Small enemies get no hurt sound, and middle and large enemies share one.
        if (enemyType == eEnemyType.boss)
            AutoPlayManage.getInstance().playBossHurt();
        else if (enemyType == eEnemyType.middle || enemyType == eEnemyType.large)
            AutoPlayManage.getInstance().playEnemyLargeHurt();
    }

    void Update()
    {
        hurtTimeCount -= Time.deltaTime;
        if (hurtTimeCount < 0)
            hurtTimeCount = 0;
    }

    /// <summary>
    ///  这个敌机死的时候 
    /// </summary>


    protected void playDieAudio()
    {
        // Bosses play no death sound here; small and middle enemies share one sound and large
        // enemies have their own.
        if (enemyType == eEnemyType.boss)
        {

        }
        else if (enemyType == eEnemyType.small || enemyType == eEnemyType.middle)
            AutoPlayManage.getInstance().playEnemyDieAudio();
        else if (enemyType == eEnemyType.large)
            AutoPlayManage.getInstance().playEnemylargedie();
    }
    public void SetCountHpNum(int count)
    {
        this.countHpNum = count;
    }
    public int GetCountHpNum()
    {
        return this.countHpNum;
    }
    public void SetAddScoreNum(int num)
    {
        addScoreNum = num;
    }
    public int GetAddScoreNum()
    {
        return addScoreNum;
    }
    public int GetAtk(int id)
    {
        return this._atk[id];
    }
    public void SetIsLock(bool tempIsLock)
    {
        isLock = tempIsLock;
    }
    public bool GetIsLock()
    {
        return isLock;
    }
    public void SetIsDie(bool tempIsDie)
    {
        isDie = tempIsDie;
    }
    public bool GetIsDie()
    {
        return isDie;
    }
    public void SetHP(float tempHP)
    {
        hp = tempHP;
    }
    public float GetHP()
    {
        return hp;
    }
    public void SetMaxHp(float tempMaxHp)
    {
        maxHp = tempMaxHp;
    }
    public float GetMaxHp()
    {
        return maxHp;
    }
    /// <summary>
    /// Replaces the attack array and copies one level's stats. Hp and max hp both take the level's
    /// hp, so the enemy starts at full health. For example, in two-player mode with level 2 the
    /// stats come from levelUpdateDataTwo[2].
    /// </summary>
    public void initData()
    {

        _atk = new int[5];

        EnemyData tEnenmyData = EnemyManger.getInstance().getEnemyData(this.type);
        bool isOnePlayer = StateManger.getInstance().GetIsOnePlayer();
        if (isOnePlayer)
        {
            EnemyLevelUpdateData temp = tEnenmyData.levelUpdateData[this.level];
            this.SetHP(temp.hp);
            this.SetMaxHp(temp.hp);
            this._atk[0] = temp.atk1;
            this._atk[1] = temp.atk2;
            this._atk[2] = temp.atk3;
            this._atk[3] = temp.atk4;
            this._atk[4] = temp.atk5;

            this.SetAddScoreNum(temp.add_score_num);
            this.SetCountHpNum(temp.countHpNum);
        }
        else
        {
            EnemyLevelUpdateData temp = tEnenmyData.levelUpdateDataTwo[this.level];
            this.SetHP(temp.hp);
            this.SetMaxHp(temp.hp);
            this._atk[0] = temp.atk1;
            this._atk[1] = temp.atk2;
            this._atk[2] = temp.atk3;
            this._atk[3] = temp.atk4;
            this._atk[4] = temp.atk5;

            this.SetAddScoreNum(temp.add_score_num);
            this.SetCountHpNum(temp.countHpNum);
        }
    }
    /// <summary>
    /// Only bosses drive the shared boss bar: zero or less hides it, and any positive value is
    /// passed to BossHpManager. Other types change nothing.
    /// </summary>
    public void UpdateHpBar(float currentHp)
    {
        if (enemyType == eEnemyType.boss)
        {
            if (currentHp <= 0)
            {
                combatUIPage.getInstacne.SetBossHpBarDisplay(false);
            }
            else
            {
                BossHpManager.getInstance.SetBossHpBar(currentHp);
            }
        }
    }
    /// <summary>
    /// Adds this enemy's score value to the player who owns the killing shot and refreshes that
    /// player's score display. Owners other than HERO_ONE and HERO_TWO earn nothing, and a missing
    /// score record is skipped.
    /// </summary>
    public void AddScoreNum(Buttle_Owner_Type ownerType)
    {
        if (ownerType == Buttle_Owner_Type.HERO_ONE)
        {
            if (GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne) != null)
            {
                GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore += addScoreNum;
                combatUIPage.getInstacne.setP1ScoreValue(GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
            }
        }
        else if (ownerType == Buttle_Owner_Type.HERO_TWO)
        {
            if (GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo) != null)
            {
                GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).currentLevelScore += addScoreNum;
                combatUIPage.getInstacne.setP2ScoreValue(GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).currentLevelScore);
            }
        }
    }



    /// <summary>
    /// The counter chosen follows the enemyType argument, which hides the field of the same name.
    /// Owners other than HERO_ONE and HERO_TWO change no counter.
    /// </summary>
    public void CountKillEnemyNum(eEnemyType enemyType, Buttle_Owner_Type ownerType)
    {
        switch (enemyType)
        {
            case eEnemyType.small:
                if (ownerType == Buttle_Owner_Type.HERO_ONE)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).killSmallEnemyNum += 1;
                }
                else if (ownerType == Buttle_Owner_Type.HERO_TWO)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).killSmallEnemyNum += 1;
                }
                break;
            case eEnemyType.middle:

                if (ownerType == Buttle_Owner_Type.HERO_ONE)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).killMiddleEnemyNum += 1;
                }
                else if (ownerType == Buttle_Owner_Type.HERO_TWO)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).killMiddleEnemyNum += 1;
                }

                break;
            case eEnemyType.large:
                if (ownerType == Buttle_Owner_Type.HERO_ONE)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).killLargerEnemyNum += 1;
                }
                else if (ownerType == Buttle_Owner_Type.HERO_TWO)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).killLargerEnemyNum += 1;
                }
                break;
            case eEnemyType.boss:
                if (ownerType == Buttle_Owner_Type.HERO_ONE)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).killBossEnemyNum += 1;
                }
                else if (ownerType == Buttle_Owner_Type.HERO_TWO)
                {
                    GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).killBossEnemyNum += 1;
                }
                break;
        }
    }

    /// <summary>
    /// Subclasses override this to hide the plane; the base only logs an error.
    /// </summary>
    public virtual void destroyPlane()
    {
        Debug.LogError("EnemyControlBase destroyPlane null");
    }
}

/// <summary>
/// Per-type enemy record: levelUpdateData serves single-player mode and levelUpdateDataTwo serves
/// two-player mode, and initData indexes both by level.
/// </summary>
public class EnemyData
{

    public EnemyLevelUpdateData[] levelUpdateData;              // 单人模式 血量缩小版
    public EnemyLevelUpdateData[] levelUpdateDataTwo;           // 双人模式，血量缩小几倍处理
    public int id = -1;
    public int type = -1;
    public string name = string.Empty;
    public string tip = string.Empty;
    public string update_lib = string.Empty;
    public string update_libTwo = string.Empty;
}
/// <summary>
/// Stats for one level; initData copies hp, the five attacks, add_score_num and countHpNum from it.
/// </summary>
public class EnemyLevelUpdateData
{

    public int id = -1;
    public int level = -1;
    public int hp = -1;
    public int atk1 = -1;
    public int atk2 = -1;
    public int atk3 = -1;
    public int atk4 = -1;
    public int atk5 = -1;
    public int add_score_num;
    public int countHpNum;
}
