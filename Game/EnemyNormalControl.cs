/*
 * Handles damage and death for a standard enemy or a boss. Hero bullets on trigger entry and
 * lasers on every overlapping step pass their attack to Hurt, which lowers hp, refreshes the boss
 * bar and keeps BossBase in step. At zero, Hurt records the killing owner and destroys the
 * wingmen, then either starts the level-end effect or runs dieUpdate. That path plays sound, adds
 * score, drops items, counts the kill and finally disables the plane through
 * BossBase.destroyPlane. When flagged as a wingman host, each shown hit is also shared among
 * wingmen still in their wingman state.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyNormalControl : EnemyControlBase{

    /// <summary>
    /// When set through setBossWinman, each shown hit on this enemy is also shared out to the
    /// wingmen in _enemyWingmanControls, which must then be assigned.
    /// </summary>
    private bool _isBossWinmanHurt = false;         // 检测boss是否受到小怪攻击
    private List<EnemyWingmanControl> _enemyWingmanControls;
    /// <summary>
    /// Owner of the killing hit, stored in Hurt just before dieUpdate reads it for score and kill
    /// count.
    /// </summary>
    private Buttle_Owner_Type _ownerType;

    public void setBossWinman(bool isWinman)
    {
        _isBossWinmanHurt = isWinman;
    }

    public void setEnemyWingmanControls(List<EnemyWingmanControl> controls)
    {
        _enemyWingmanControls = controls;
    }

    /// <summary>
    /// Hides the parent object rather than this one; if Start has not cached the transform yet, it
    /// caches it here first.
    /// </summary>
    public override void destroyPlane()
    {
        if (enemyType == eEnemyType.boss)
        {
            GameUpdate.getInstance.DestroyInScreenEnemyBullet();                        // Boss击败中止Boss子弹射击主角
        }

        if (_transform != null)
        {
            _transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _transform = transform;
			if(_transform == null)
				return;
            _transform.parent.gameObject.SetActive(false);
		}
    }

    public void dieUpdate()
    {
        // The collider goes off first so no trigger hits land during death, then sound, score,
        // drops, the dead flag and the kill count follow.
        _boxCollider2d.enabled = false;

        BossBase boss = _thisEnemeyBossBase;

        // 这个敌人死了
        playDieAudio();

        // 为玩家增加积分
        AddScoreNum(this._ownerType);
        DropItem();
        SetIsDie(true);
        CountKillEnemyNum(this.enemyType, _ownerType);

        // Bosses are disabled at once and hand over to the next boss scroll. Other enemies get an
        // explosion and are disabled after 0.1s if small or 0.7s if middle or large, while iTween
        // stops their movement.
        if (enemyType == eEnemyType.boss)
        {
			unablePlane();
            if(BossModeManager.getInstance())
                BossModeManager.getInstance().nextBossScrollEnemyMove();
        }
        else
        {
            EnemyBomManage.getInstance().instantiateEnemyBomByName(boss.getAniSkeletonDataName(), this.gameObject);
            if (enemyType == eEnemyType.small)
            {
                Invoke("unablePlane",0.1f);
            }
            else if (enemyType == eEnemyType.middle)
            {
                Invoke("unablePlane", 0.7f);
            }
            else if (enemyType == eEnemyType.large)
            {
                Invoke("unablePlane", 0.7f);
            }
            boss.changeNotActivate();
            iTween.Stop(this.gameObject);
        }
    }
    /// <summary>
    /// 不可用这个敌机
    /// </summary>
    public void unablePlane()
    {
        _thisEnemeyBossBase.destroyPlane();
    }

    public void Hurt(float atk, Buttle_Owner_Type ownerType)
    {
        Hurt(atk, ownerType, true);
    }

    /// <summary>
    /// A hit refused by BossBase still plays the throttled hurt sound.
    /// </summary>
    public bool isCol()
    {
        if (_thisEnemeyBossBase.isCol() == false)
        {
            playHurtAudio();
            return false;
        }
        return true;
    }

    public void Hurt(float atk, Buttle_Owner_Type ownerType, bool isShowHurt)
    {
        if (isCol() == false)
        {
            return;
        }
        if (_isBossWinmanHurt)
        {
            // Wingmen forward their own hits with isShowHurt false, which keeps that damage from
            // being shared back to them.
            if (isShowHurt == true)
            {
                int count = 0;
                for (int i = 0; i < _enemyWingmanControls.Count; i++)
                {
                    if (_enemyWingmanControls[i].isHurt())
                    {
                        count++;
                    }
                }

                if (count != 0)
                {
                    // Example: atk 90 with three wingmen in the wingman state gives each 30, and
                    // the boss still loses the full 90 below. With no wingman in that state,
                    // nothing is shared.
                    float tempAtk = atk / count;
                    for (int i = 0; i < _enemyWingmanControls.Count; i++)
                    {
                        if (_enemyWingmanControls[i].isHurt())
                        {
                            _enemyWingmanControls[i].coerceHurt(tempAtk, ownerType);
                        }
                    }
                    playHurtAudio();
                }
            }
        }
        BossBase boss = _thisEnemeyBossBase;

        float currentHp = GetHP();
        currentHp -= atk;

        this.SetHP(currentHp);
        if (this.GetHP() <= 0)
        {
            this.SetHP(0.0f);
            this.UpdateHpBar(0);
            _ownerType = ownerType;
            boss.destroyWingman();
			// When this death ends the level, the end effect takes over instead of dieUpdate, and
			// only the collider is disabled here.
			if(_isDieLevelWin)
			{
				_boxCollider2d.enabled = false;
				GameOverEffectManager.StartEffect(boss, this);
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
            if (isShowHurt == true)
            {
                boss.startHurtColor();
            }
            playHurtAudio();
            if (boss != null)
            {
                // Keeps the BossBase copy of current and max hp in step with this component.
                boss.setCurrentHp(currentHp, this.GetMaxHp());
            }
        }
    }

    private void updateBombHurt()
    {
        if (this.enemyType == eEnemyType.boss)
        {
		
            Hurt((int)this.GetMaxHp() / 10, BombManager.getInstance.getCurrentBulletType());
			
        }
        else
        {
			
            Hurt((int)this.GetMaxHp(), BombManager.getInstance.getCurrentBulletType());
        }
    }

    /// <summary>
    /// Lasers deal damage on every physics step they overlap, while bullets hit once on entry. Both
    /// are ignored while the collider is off or BossBase reports the enemy as in-scene.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {

        if (_boxCollider2d.enabled == false)
        {
            return;
        }
        if (_thisEnemeyBossBase.isInScene() == true)
        {
            return;
        }
        if (other.CompareTag(heroLaser) )
        {
            HeroBulletControlBase bullet = other.gameObject.GetComponent<HeroBulletControlBase>();
            int atk = bullet.GetAtk();
            Buttle_Owner_Type ownerType = bullet.OwnerType;
            Hurt(atk,ownerType);
            this.gameObject.GetComponent<EnemyControlBase>().SetIsLock(false);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (_boxCollider2d.enabled == false)
        {
            return;
        }
        if(_thisEnemeyBossBase.isInScene() == true)
        {
            return;
        }
        if (other.CompareTag(heroBullet) )
        {
            // The hurt effect is placed where the bullet touched.
            GameUpdate.gamePool.InitializeEnemyHurtEffect(other.gameObject.transform.position);
            HeroBulletControlBase bullet = other.gameObject.GetComponent<HeroBulletControlBase>();

            int atk = bullet.GetAtk();
            Buttle_Owner_Type ownerType = bullet.OwnerType;
            Hurt(atk, ownerType);
            this.gameObject.GetComponent<EnemyControlBase>().SetIsLock(false);
        }
    }
}
