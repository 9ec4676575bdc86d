/*
 * A wingman that flies one path chosen at random during battle 1 and fires from launchers it
 * drives itself. When the path ends, it flies straight back to the boss object set through
 * setDieParent and removes its parent object on arrival. StartBase gathers the launcher components
 * once. updateBase then either ticks their fire control or steers the return trip, depending on
 * _state.
 */
using System.Collections.Generic;

using UnityEngine;



public class EnemyWingman : BossBase
{
		
		private const string ENEMY_ACTION_NAME_001 = "001";
		private const string ENEMY_ACTION_NAME_002 = "002";
		
		/// <summary>
		/// A private state for the trip back to the boss; it is set only by battle1End.
		/// </summary>
		private const int STATE_ENEMY_BACK = 2001;
		
		
		/// <summary>
		/// Launcher components gathered in StartBase; updateBase calls their fire update each frame
		/// of battle 1.
		/// </summary>
		private List<EnemyLauncherBase>  _launcherBase = new List<EnemyLauncherBase>();

		
		/// <summary>
		/// Candidate battle-1 paths; the matching entry in _random1Time gives each one's travel
		/// time, so that list needs at least as many entries.
		/// </summary>
		public List<Transform>		  _random1Paths;
		public List<float>	  		  _random1Time;


		

		private GameObject _bossParent;
		
		
		
		public override void StartBase()
		{
				base.StartBase();

				// Null slots in _battle1Launcher are skipped. Each other slot must have an
				// EnemyLauncherBase, because initAutoCountData is called on the component without
				// a null check.
				if(_battle1Launcher != null)
				{
						for(int i = 0; i<_battle1Launcher.Count; i++)
						{
								GameObject _go = _battle1Launcher[i];
								if(_go == null)
								{
										continue;
								}
								EnemyLauncherBase _elb = _go.GetComponent<EnemyLauncherBase>();

								_elb.initAutoCountData();

								_launcherBase.Add(_elb);
						}
				}

				StartBoss();

		}
		
		
		public override void startInScene ()
		{
				startInSceneAction();

				iTweenPathController _iTweenPath = inScenePathController.GetComponent<iTweenPathController>();
				Vector3[] _path = _iTweenPath.getPaths();
				BossBase.StarMoveTo (gameObject, _path, false, _isOrienttopath, this.inSceneTime, null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "inSceneEnd");		

		}

		
		public override void startBattle1()
		{
				startLauncher1 ();
				startBattle2Action();
				
				// The integer Random.Range leaves out its upper bound; for example, with 3 paths
				// the index is 0, 1 or 2.
				int _pathIndex = Random.Range(0,_random1Paths.Count);
				
				Transform _tform = _random1Paths[_pathIndex];
				iTweenPathController  _iTweenPath = _tform.GetComponent<iTweenPathController>();
				Vector3[] _path = _iTweenPath.getPaths();

				BossBase.StarMoveTo(gameObject, _path, false, _isOrienttopath, _random1Time[_pathIndex], null, iTweenMoveObject.TweenType.MoveTo, iTween.EaseType.linear, iTween.LoopType.none, "iTweenStart", "battle1End");		


		}
	
		
		public override void BossAnimationComplete (object sender, Spine.CompleteArgs e)
		{
				
		}
		
		
		public override void startBattle2 ()
		{
		}

		

		public override void battle1End()
		{
				// Stops the path tween, switches back to the entry animation and starts the return
				// flight in updateBase.
				iTween.Stop(gameObject);
				startInSceneAction ();
				changeState(STATE_ENEMY_BACK);
		}
		
		/// <summary>
		/// Sets the object the wingman flies back to once battle 1 ends; without it the wingman
		/// stays still in the return state.
		/// </summary>
		public void setDieParent(GameObject bossParent)
		{
				_bossParent = bossParent;
		}
		
		
		public override void updateBase ()
		{
				base.updateBase ();

				if(_state == STATE_PREPAER_BATTLE_1)
				{
					
						for(int i = 0; i<_launcherBase.Count; i++)
						{
								EnemyLauncherBase _ebase = _launcherBase[i];
								_ebase.controllFireUpdate();
						}

				}
				else if(_state == STATE_ENEMY_BACK)
				{
						if(_bossParent)
						{
								// The angle toward the boss is turned into radians with its sign
								// flipped. Sine then gives the x step and cosine the y step.
								float _angleDirection = BJGameTools.getInstance().PointToAngle(_thisTransform.position,_bossParent.transform.position);
								float _angle = BJGameTools.DEGREES_TO_RADIANS*-_angleDirection;
						
								Vector3 _v3o = _thisTransform.position;
								// The speed is a fixed 600 units per second; at 60 fps that is
								// about 10 units per frame.
								float _displacement_y = Mathf.Cos(_angle)*(600*Time.deltaTime);
								float _displacement_x = Mathf.Sin(_angle)*(600*Time.deltaTime);


								_v3o.x +=_displacement_x;
								_v3o.y +=_displacement_y;

								_thisTransform.position = _v3o;
	

								float _distance = Vector3.Distance(_bossParent.transform.position, _thisTransform.position);
								// Within 20 units of the boss, the wingman destroys its parent
								// GameObject, which also removes the wingman itself.
								if(_distance<20){
										Destroy(_thisTransform.parent.transform.gameObject);
								}



						}
					
				}
		}
		


		
		public override string getActionStandby01()
		{
				return ENEMY_ACTION_NAME_001;
		}
		
		
		public override string getActionStandby02()
		{
				return ENEMY_ACTION_NAME_002;
		}
		

}
