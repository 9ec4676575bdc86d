/*
 * A base for enemies that transform once their battle-1 path ends. When the path's battle1End
 * callback fires, it stops the tween, plays the "Variable" animation and waits in
 * STATE_PREPARE_VARIABLE_1. When that animation completes, the Spine completion handler starts the
 * battle-2 action and sets STATE_PREPAER_BATTLE_1_OVER. It adds no movement of its own to
 * updateBase.
 */
using UnityEngine;



public class EnemyVariableBase : EnemyBase
{
		
		private const string ENEMY_ACTION_NAME_STANDBY01 = "Standby01";
		private const string ENEMY_ACTION_NAME_STANDBY02 = "Standby02";
		private const string ENEMY_ACTION_NAME_VARIABLE = "Variable";

	
		public EnemyVariableBase()
		{
		}

		
		
		public override void StartBase()
		{
				base.StartBase();
		}
		

		
		public override void BossAnimationComplete (object sender, Spine.CompleteArgs e)
		{
				if(_state == STATE_PREPARE_VARIABLE_1)
				{
						// Only the completion of the "Variable" animation while waiting moves on
						// to battle 2.
						if(getActionVariable().Equals(_animation.animationName))
						{
								startBattle2Action ();
								changeState(STATE_PREPAER_BATTLE_1_OVER);
						}
				}
		}
		



		public override void battle1End()
		{
				iTween.Stop(gameObject);
				startVariable();
				changeState(STATE_PREPARE_VARIABLE_1);
		}



		public override void updateBase ()
		{
				base.updateBase ();

		}
		



		



		public override string getActionVariable ()
		{
				return ENEMY_ACTION_NAME_VARIABLE;
		}

		
		public override string getActionStandby01 ()
		{
				return ENEMY_ACTION_NAME_STANDBY01;
		}

		
		public override string getActionStandby02 ()
		{
				return ENEMY_ACTION_NAME_STANDBY02;
		}

		
		public override string getActionStandby03 ()
		{
				// Standby03 maps to the same animation name as Standby02.
				return ENEMY_ACTION_NAME_STANDBY02;
		}


}
