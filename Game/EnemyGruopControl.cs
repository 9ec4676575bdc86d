/*
 * Handles hits, death and removal for a group plane, and turns the main plane's removal into a
 * scatter of the survivors. OnTriggerEnter2D reads damage from hero bullets and passes it to Hurt,
 * which either shows hurt feedback or runs dieUpdate. dieUpdate disables the collider, credits
 * score and drops, spawns an explosion and schedules unablePlane, which goes through the boss
 * component's destroyPlane. destroyPlane removes this plane from the shared group list and hides
 * the whole group once the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyGruopControl : EnemyControlBase
{
    protected List<GameObject> _gruops;
    /// <summary>
    /// Holds the owner of the killing hit so score and kill counts credit that owner.
    /// </summary>
    Buttle_Owner_Type _ownerType;

    public void setGruops(List<GameObject> objs)
    {
        _gruops = objs;
    }

    public override void destroyPlane()
    {
        _gruops.Remove(this.gameObject);
        // When the last plane leaves, the parent object is hidden instead of this one.
        if (_gruops.Count == 0)
        {
            _transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _transform.gameObject.SetActive(false); 
        }

        EnemyGruopBase gBase=(EnemyGruopBase)_thisEnemeyBossBase;
        // Only the main plane's removal makes the remaining planes break off through startParty;
        // by this point the list no longer holds this plane.
        if (gBase.isMainPlane())
        {
            for (int i = 0; i < _gruops.Count; i++)
            {
                GameObject obj = _gruops[i];
                if (obj == null)
                {
                    continue;
                }

                EnemyGruopBase gBaseT =(EnemyGruopBase)obj.GetComponent<BossBase>();
                gBaseT.startParty();


            }
        }
    }

    public void dieUpdate()
    {
        BossBase _boss = _thisEnemeyBossBase;
        _boxCollider2d.enabled = false;
        SetIsDie(true);
        playDieAudio();
        AddScoreNum(_ownerType);
        DropItem();

        CountKillEnemyNum(enemyType, _ownerType);

        // The delay before removal depends on size: 0.1s for small, 0.7s for middle and large,
        // and none for any other type.
        if (enemyType == eEnemyType.small)
        {
            Invoke("unablePlane", 0.1f);
        }
        else if(enemyType == eEnemyType.middle || enemyType == eEnemyType.large)
        {
            Invoke("unablePlane", 0.7f);
        }
        else
        {
            unablePlane();
        }


        // Movement stops right away, even when the removal itself waits for the delayed
        // unablePlane.
        iTween.Stop(this.gameObject);
        _boss.changeNotActivate();
        // 添加爆炸
        EnemyBomManage.getInstance().instantiateEnemyBomByName(_boss.getAniSkeletonDataName(), this.gameObject);
    }

    public void unablePlane()
    {
        _thisEnemeyBossBase.destroyPlane();
    }

    /// <summary>
    /// 受伤害
    /// </summary>
    public void Hurt(int atk, Buttle_Owner_Type ownerType)
    {
        BossBase _boss = _thisEnemeyBossBase;
        // Hits are ignored while the boss component reports that it cannot collide.
        if (!_boss.isCol())
        {
            return;
        }

        float hp = GetHP();
        hp -= atk;
        SetHP(hp);

        if (GetHP() <= 0)
        {
            SetHP(0);
            UpdateHpBar(0);
            _ownerType = ownerType;
            dieUpdate();
        }
        else
        {
            SetHP(hp);
            _boss.startHurtColor();
            _boss.setCurrentHp(hp,GetMaxHp());
            playHurtAudio();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (_boxCollider2d.enabled == false)
        {
            return;
        }

        // Hits are ignored while the plane is still entering the scene.
        if (_thisEnemeyBossBase.isInScene())
        {
            return;
        }

        if (other.CompareTag(heroBullet))
        {
            GameUpdate.gamePool.InitializeEnemyHurtEffect(other.gameObject.transform.position);
            HeroBulletControlBase _heroBullet = other.gameObject.GetComponent<HeroBulletControlBase>();

            int _atk = _heroBullet.GetAtk();
            Buttle_Owner_Type type = _heroBullet.OwnerType;
            Hurt(_atk, type);

            SetIsLock(false);
        }
    }
}
