/*
 * Runs a two-phase boss group on Spine animations: once the opening animation finishes, the boss
 * enters battle, and from then on updateBase loops a timed fire cycle. In each cycle it waits
 * _fireDelayTime seconds in Standby02 and plays the fire animation once. It then calls
 * controllFireUpdate every frame for _fireTime seconds, optionally holding iTween movement, and
 * resets both timers and returns to Standby02.
 */
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;
using AnimationStateData = Spine.AnimationStateData;

public class EnemyBossGruopBig2Plane : EnemyGruopBase
{
    public string _actionNameVariable = "Variable";
    public string _actionNameStandby01 = "Standby01";
    public string _actionNameStandby02 = "Standby02";
    public string _actionNameFire = "Standby02_attack";

    private float _fireTimeCount = 0f;
    private float _fireDelayTimeCount = 0f;
	
	public  float _fireDelayTime = 4f;
	public  float _fireTime = 4;
	
    protected bool isFireAction = false;

    /// <summary>
    /// 是否发射技能时向前移动//
    /// </summary>

    public bool _isFireMove = true;

    /// <summary>
    /// Ignores every completion except the getActionVariable animation while in
    /// STATE_PREPARE_VARIABLE_1, so battle starts only after the opening plays.
    /// </summary>
    public override void BossAnimationComplete(object sender, CompleteArgs e)
    {
        if (_state == STATE_PREPARE_VARIABLE_1)
        {
            if (getActionVariable().Equals(_animation.animationName))
            {
                startBattle2Action();
                changeState(STATE_PREPAER_IN_BATTLE);
            }
        }
    }

    public override void updateBase()
    {
        base.updateBase();
        if (_isStartOut == true)
        {
            return;
        }
        if (_state == STATE_PREPARE_START_DELAY_TIME)
        {
            // The start delay is counted down by the fixed step on each call, while the fire
            // timers below use the frame delta.
            _delayStartTime -= Time.fixedDeltaTime;
            if (_delayStartTime <= 0.0f)
            {
                changeState(STATE_PREPARE_IN_SCENE);
            }
            return;
        }
        if (_state == STATE_PREPARE_PARTY_START)
        {
            changeState(STATE_PREPARE_PARTY);
        }
        else if (_state == STATE_PREPAER_BATTLE_2)
        {
            _fireDelayTimeCount += Time.deltaTime;
            // With the defaults of 4 and 4, firing starts once more than 4 seconds have built up
            // and stops 4 seconds later, a cycle of roughly 8 seconds.
            if (_fireDelayTimeCount > _fireDelayTime)
            {
                // isFireAction keeps the fire animation from being restarted on every frame of the
                // firing window.
                if (isFireAction == false)
                {
                    playAnimationByName(getActionFire());
                    isFireAction = true;
                }

                if (_isFireMove == false)
                {
                    iTween.Pause(this.gameObject);
                }

                controllFireUpdate();

                _fireTimeCount += Time.deltaTime;
                if (_fireTimeCount >= _fireTime)
                {
                    // Both counters go back to zero so the next cycle waits the full delay again,
                    // and Resume undoes the Pause taken when _isFireMove is false.
                    _fireTimeCount = 0;
                    _fireDelayTimeCount = 0;

                    playAnimationByName(getActionStandby02());
                    isFireAction = false;

                    iTween.Resume(this.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 开场动作
    /// </summary>
    /// <returns></returns>
    public override string getActionVariable()
    {
        return _actionNameVariable;
    }
    /// <summary>
    /// 出场稳定动作
    /// </summary>
    /// <returns></returns>
    public override string getActionStandby01()
    {
        return _actionNameStandby01;
    }
    /// <summary>
    /// 战斗待机动作
    /// </summary>
    /// <returns></returns>
    public override string getActionStandby02()
    {
        return _actionNameStandby02;
    }

    protected virtual string getActionFire()
    {
        return _actionNameFire;
    }


}
