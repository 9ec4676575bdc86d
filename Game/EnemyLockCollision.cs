/*
 * An enemy that flies in along a path, then plays a transformation animation and alternates
 * between two phases. In the first phase it turns toward the nearest hero for a set delay. In the
 * second it charges forward with growing speed until a move timer runs out or it leaves the
 * camera. The iTween callbacks "inSceneEnd" and "battle1End" move it from one stage to the next.
 * The Spine completion handler and updateBase then drive the rest through the shared _state value.
 */
using UnityEngine;



public class EnemyLockCollision : EnemyBase
{
		
		private const string ENEMY_ACTION_NAME_STANDBY01 = "Standby01";
		private const string ENEMY_ACTION_NAME_STANDBY02 = "Standby02";
		private const string ENEMY_ACTION_NAME_VARIABLE = "Variable";

		/// <summary>
		/// Added to _moveSpeed once per frame in the charge phase, not scaled by Time.deltaTime, so
		/// how fast it speeds up depends on the frame rate.
		/// </summary>
		public float _moveAccelerometer = 0f;
		
		private float _delayCount = 0;
		/// <summary>
		/// Seconds spent aiming before each charge; also used as the look-rotation time in
		/// updateLookHero.
		/// </summary>
		public float _delayTime = 2f;
		
		/// <summary>
		/// Charge length in seconds; zero or less means the charge never ends on time and stops
		/// only when the enemy leaves the camera.
		/// </summary>
		public float _moveTime = 0;
		private float _moveTimeCount = 0;
		
		/// <summary>
		/// Forward speed in units per second, raised by _moveAccelerometer each charge frame and
		/// never reset here, so every charge starts at the speed the last one reached.
		/// </summary>
		public float _moveSpeed = 600f;
	
		public EnemyLockCollision()
		{
		}

		
		
		public override void StartBase()
		{
				base.StartBase();
		}


		
		public override void startInScene ()
		{
				startInSceneAction();
				iTweenPathController  _iTweenPath = inScenePathController.GetComponent<iTweenPathController>();
				Vector3[] _path = _iTweenPath.getPaths();
				// When the tween finishes, iTween calls inSceneEnd on this object.
				BossBase.StarMoveTo (gameObject, _path, false, _isOrienttopath, this.inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "inSceneEnd");		
		}
		
		
		public override void startBattle1 ()
		{
				startLauncher1 ();
				startBattle1Action();
				iTweenPathController  _iTweenPath = battle1PathController.GetComponent<iTweenPathController>();
				Vector3[] _path = _iTweenPath.getPaths();
				// When this path ends, iTween calls battle1End, which starts the transformation.
				BossBase.StarMoveTo(gameObject, _path, false, _isOrienttopath, this.battle1PathTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "battle1End");		
		}


		
		public override void BossAnimationComplete (object sender, Spine.CompleteArgs e)
		{
				// Only the "Variable" animation ending while waiting in STATE_PREPARE_VARIABLE_1
				// moves things on; any other completed animation is ignored.
				if(_state == STATE_PREPARE_VARIABLE_1)
				{
						if(getActionVariable().Equals(_animation.animationName))
						{
								startBattle2Action ();
								changeState(STATE_PREPAER_BATTLE_1_OVER);
						}
				}
		}

		
		public override void startBattle2 ()
		{
		}
		
		
		public override void startBattle3 ()
		{		
				
		}
		



		public override void battle1End()
		{
				// Stops the path tween so it no longer moves the transform while the
				// transformation plays.
				iTween.Stop(gameObject);
				startVariable();
				changeState(STATE_PREPARE_VARIABLE_1);
		}



		public override void updateBase ()
		{
				base.updateBase ();

				if(_state == STATE_PREPAER_BATTLE_2)
				{
						updateLookHero();

						// Example: with _delayTime 2 at 60 fps, about 120 frames of aiming pass
						// before the charge starts; both counters are cleared so the next cycle
						// starts fresh.
						_delayCount+=Time.deltaTime;
						if(_delayCount >= _delayTime)
						{
								_delayCount = 0f;
								_moveTimeCount = 0f;

								changeState(STATE_PREPAER_BATTLE_3);
						}

				}
				else if(_state == STATE_PREPAER_BATTLE_3)
				{
						updateLockCollision();
				}

		}
		
		







		private void updateLockCollision()
		{
				_moveTimeCount+=Time.deltaTime;
				// Once the charge time is used up, the enemy goes back to aiming. It does this
				// before it moves again that frame.
				if(_moveTimeCount >= _moveTime && _moveTime>0)
				{
						changeState(STATE_PREPAER_BATTLE_2);
						return;
				}

				_moveSpeed += _moveAccelerometer;
				// Moves along the object's local y axis, so the charge follows whatever way
				// updateLookHero last turned it.
				_thisTransform.Translate(0f,_moveSpeed*Time.deltaTime,0f);

				// The camera bounds check runs only on frames whose number is a multiple of 10.
				if (Time.frameCount%10 == 0){					
					if(GameTools.getInstance().checkOutCamera(Camera.main,gameObject)){
						destroyPlane();
					}
				}
		
	
		}
	
		
		private void updateLookHero()
		{
				
				// If no hero is found, the enemy keeps its current rotation.
				GameObject hero = BJGameTools.getInstance().getMinDistanceHero(gameObject);
				if(hero)
				{
						iTween.LookUpdate (gameObject, iTween.Hash("looktarget",hero.transform.position, "looktime",_delayTime));
				}
				
		}
		

		
		public override bool isCol()
		{
				// The enemy cannot hurt a hero by touch while it flies its battle-1 path; in every
				// other state it can.
				if(_state == STATE_PREPAER_BATTLE_1)
				{
						return false;
				}
				
				return true;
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
				// Standby03 uses the same animation name as Standby02.
				return ENEMY_ACTION_NAME_STANDBY02;
		}


}
