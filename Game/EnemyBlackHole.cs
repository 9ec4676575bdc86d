/*
 * Drives a boss that plays a "come" entrance, fires from its phase-one launchers for a set time,
 * then plays "die" and destroys itself. StartBase reparents the boss under the game control
 * object, gathers the launcher components and enters the come state. The Spine completion callback
 * moves it from come into attack. During attack, updateBase ticks every gathered launcher and the
 * fire timer, and when the die animation completes the GameObject is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBlackHole : BossBase
{
    private const string ENEMY_ACTION_NAME_ATTACK = "Attack";
    private const string ENEMY_ACTION_NAME_COME = "come";
    private const string ENEMY_ACTION_NAME_DIE = "die";

    private const int STATE_COME = 2001;
    private const int STATE_ATTACK = 2002;
    private const int STATE_DIE = 2003;

    public float _fireTime;
    private float _fireTimeCount;

    /// <summary>
    /// Filled once in StartBase from _battle1Launcher, skipping null entries; updateBase only ticks
    /// launchers listed here.
    /// </summary>
    private List<EnemyLauncherBase> _launcherBase=new List<EnemyLauncherBase>();
    public override void StartBase()
    {
        base.StartBase();

        if (BJGameTools.getInstance().getControlGame())
        {
            _thisTransform.parent = BJGameTools.getInstance().getControlGame().transform;
        }
        playAnimationByName(ENEMY_ACTION_NAME_COME);
        changeState(STATE_COME);

        if (_battle1Launcher != null)
        {
            for (int i = 0; i < _battle1Launcher.Count; i++)
            {
                GameObject obj = _battle1Launcher[i];
                if (obj == null)
                {
                    continue;
                }
                EnemyLauncherBase ll = obj.GetComponent<EnemyLauncherBase>();
                ll.initAutoCountData();
                _launcherBase.Add(ll);
            }

        }
    }

   public override void BossAnimationComplete(object sender,Spine.CompleteArgs e)
    {

        // Only the come and die animations react on completion; the attack animation finishing
        // does nothing here.
        if (ENEMY_ACTION_NAME_COME.Equals(_animation.animationName))
        {
            startAtk();
            return;
        }

      


        if (ENEMY_ACTION_NAME_DIE.Equals(_animation.animationName))
        {
            Destroy(this.gameObject);
            return;
        }
    }


    void startAtk()
    {
		startLauncher1 ();
        playAnimationByName(ENEMY_ACTION_NAME_ATTACK);
        changeState(STATE_ATTACK);

    }

    public override void updateBase()
    {
        base.updateBase();
        if (_state == STATE_ATTACK)
        {

            for (int i = 0; i < _launcherBase.Count; i++)
            {
                EnemyLauncherBase ll = _launcherBase[i];
                ll.controllFireUpdate();
            }

			// Attack lasts _fireTime seconds of summed frame time. For example, with _fireTime 5
			// the die animation starts after 5 s, and leaving STATE_ATTACK stops both launcher
			// updates and this timer.
			_fireTimeCount+=Time.deltaTime;
			if(_fireTimeCount>=_fireTime)
			{
				playAnimationByName(ENEMY_ACTION_NAME_DIE);
				changeState(STATE_DIE);
			}

        }

    }

    /// <summary>
    /// These overrides map the base class's action slots onto this boss's three animation names.
    /// </summary>
    public override string getActionVariable()
    {
        return ENEMY_ACTION_NAME_DIE;
    }
    
    public override string getActionStandby01()
    {
        return ENEMY_ACTION_NAME_ATTACK;
    }
    
    public override string getActionStandby02()
    {
        return ENEMY_ACTION_NAME_COME;
    }

}
