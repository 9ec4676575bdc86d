/*
 * The controller for a playable hero ship. It handles collisions with enemy bullets, lasers and
 * enemy bodies, a short invulnerability window after each hit, death and revival, and pickups
 * passed in from HeroPropsCol. Start sets up HP, the shield handler and the saved wing plane.
 * Update then ticks the shield timer and invulnerability, except while the game is in its begin or
 * over state.
 */
using UnityEngine;



public class HeroOneControl : HeroControlBase
{
	

		public GameObject _outSceneEffect;
		
		
		
		/// <summary>
		/// Length in seconds of the shield given at spawn when setShowCreateShield was called.
		/// </summary>
		private float _reviveAddShieldTime = 5;
		
		
		/// <summary>
		/// After each hit, the hero's own Collider2D is turned off for this many seconds so that
		/// steady contact does not hit every frame.
		/// </summary>
		private float _notHurtTime = .5f;
		private bool _isNotHurt = false;
		private float _notHurtTimeCount = 0f;
		
		
		
		
		
		public void closeOutSceneEffect()
		{
				if(_outSceneEffect)
				{
						_outSceneEffect.SetActive(false);
				}
		}
		
		
		public void openOutScenenEffect(float delayTime)
		{
				Invoke("showOutSceneEffect",delayTime);
		}

		private void showOutSceneEffect()
		{
				if(_outSceneEffect)
				{
						_outSceneEffect.SetActive(true);
				}
		}
		
		
		
		
		
		void Awake()
		{
				
		}
	
	
		
		/// <summary>
		/// Set once the hero dies; after that, all further damage is ignored while the revival
		/// runs.
		/// </summary>
		private bool isRevivePlaye = false;

		
		// Use this for initialization
		void Start ()
		{		
				
				initData();
				closeOutSceneEffect();

				// Subscribes the shield state machine to Spine completion events before any shield
				// can be opened.
				shieldEffect.state.Complete += CompleteAction;
				isShieldState = false;
				shieldEffect.gameObject.transform.parent.gameObject.SetActive(false);
				
				if(this.heroType == eHeroType.playerOne)
				{
						// Restores the wing plane type stored for this player.
						changeSmall(StateManger.getInstance().HeroOneWinPlaneType);
				}
				else
				{
						changeSmall(StateManger.getInstance().HeroTwoWinPlaneType);
				}
				
				if(_isShowCreateShield)
				{
						OpenShield(_reviveAddShieldTime);
				}
				
		}
		
		
		void Update()
		{
				
				if(StateManger.getInstance().GameState == eGame_World_State.begin)
				{
						return;
				}
				if(StateManger.getInstance().GameState == eGame_World_State.over)
				{
						return;
				}
				
				UpdataShieldTime();
				
				updateNotHurt();
		}
		
		

		
		
		public void enableNotHurt()
		{
				_isNotHurt = true;
				
				_notHurtTimeCount = _notHurtTime;
				
				
				
				GetComponent<Collider2D>().enabled = false;
		}
		
		
		
		
		/// <summary>
		/// Counts down the invulnerability window and turns the collider back on once it falls
		/// below zero; returns whether the hero is still invulnerable.
		/// </summary>
		public bool updateNotHurt()
		{
				if(!_isNotHurt){
						return _isNotHurt;		
				}


				_notHurtTimeCount -= Time.deltaTime;
				if(_notHurtTimeCount<0)
				{
						GetComponent<Collider2D>().enabled = true;
						_isNotHurt = false;
				}
				
				
				
				return _isNotHurt;
		}
		
		
		
		
		
	
		

		
		private void Hurt(float hurtNum)
		{
			// No damage is taken while a camera effect is playing or after death.
			if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect)
			{
					return;
			}
			

			if(isRevivePlaye)
			{
					return;
			}

			// Invulnerability starts before HP is lowered, so a second trigger in the same window
			// cannot hit again.
			enableNotHurt();
			
				float _t = GetHp();
				_t-=hurtNum;
				SetHp(_t);
			
			
				// On death, the object is destroyed, its drops spawn and GameUpdate is asked to
				// revive this player. The collider is also disabled right away, because Destroy
				// takes effect only at the end of the frame.
				if(GetHp()<=0)
				{
						AutoPlayManage.getInstance().playHeroDieAudio();
						
						SetHp(0);
						updateHpBar(0);
					
						DieDropProps();
						destroyObj();
						GetComponent<Collider2D>().enabled = false;

						GameUpdate.getInstance.RevivePlayer(this.heroType);
						
						isRevivePlaye = true;
				}
				else
				{
						updateHpBar(GetHp());
						FlashHurt();
				}


				

					// The camera shakes on every hit, fatal ones included.
					ShakeCamera.shakeCamera(.5f,.02f);
			
				
				
				{
						if(this.heroType == eHeroType.playerOne)
						{
								// Vibrates controller 0 for player one and controller 1 for any
								// other hero type.
								BXJoystickBinding.vibrateController(0,100);
						}
						else
						{
							BXJoystickBinding.vibrateController(1,100);
						}
						
				}
				
				
				
		}
		
	
		
		private void DieDropProps()
		{
			
				playerDropManager.getInstance.SpawPlayerDropProps(gameObject.transform.position);
		}
		
		

	
		private void destroyObj()
		{
				if(gameObject!=null)
				{
						Destroy(gameObject);
				}
		}
		
		

		void OnTriggerStay2D(Collider2D other)
		{
				// Lasers and enemy bodies are checked on every contact frame, but the hit window
				// in Hurt keeps this to one hit per window. Any active shield or god mode blocks
				// all contact damage.
				if(!GetIsGod()&&!isShieldState)
				{

						if(other.CompareTag(enemyLaser))
						{
							GameUpdate.gamePool.InitializeHeroHurtEffect(transform.position+new Vector3(0f,0f,-1f));
							BulletFreeLaser _bfee = (other.gameObject).GetComponent<BulletFreeLaser>();
							if(_bfee)	
							{
								float _atk = _bfee.GetAtk ();
								// Every laser deals 1 damage, whatever its attack value.
								Hurt(1);
								return;
							}
							BulletLaserCol _blc = (other.gameObject).GetComponent<BulletLaserCol>();
							if(_blc)
							{
								Hurt(1);
								return;
							}
						}

						
						

						if(other.CompareTag(enemyTag))
						{
								BossBase _bb = (other.gameObject).GetComponent<BossBase>();
								if(_bb)
								{
										// Boss bodies hurt only when isCol allows it, for example
										// not during EnemyLockCollision's battle-1 path.
										if(_bb.isCol())
										{
												Hurt(1);
												return;				
										}
								}
							
								EnemyWingmanControl _eb = (other.gameObject).GetComponent<EnemyWingmanControl>();
								if(_eb)
								{
										Hurt(1);
										return;		
								}
							
								
								EnemyControlBase _ecb = (other.gameObject).GetComponent<EnemyControlBase>();
								if(_ecb)
								{
										if(_ecb.isEnemyCol())
										{
												Hurt(1);
												return;		
										}
								}

						}
				}
		}
		
		
		
		
		
	
		
		
		void OnTriggerEnter2D(Collider2D other)
		{
			if(!GetIsGod()&&!isShieldState)
			{
				if(other.CompareTag(enemyBullet)||other.CompareTag(enemyBulletCanDestroy))
				{
						GameUpdate.gamePool.InitializeHeroHurtEffect(transform.position+new Vector3(0f,0f,-1f));
						// When the bullet is found in the pool, its attack value is used as damage
						// and it goes back to the pool. Otherwise a flat 1 damage is dealt.
						EnemyBulletStack _ebase = EnemyFireManger.getBulletBaseFormEnable(other.gameObject);
						if(_ebase){
								float _atk = _ebase.getBulletBase().GetAtk();
								Hurt(_atk);
								AutoPlayManage.getInstance().playHeroHurt();
								GameUpdate.gamePool.RecycleBulletPoolObj(_ebase);
								return;
						}
						AutoPlayManage.getInstance().playHeroHurt();
						Hurt(1);	
				}
				
				
				if(other.CompareTag(enemyTag))
				{
						EnemyControlBase _ecb = (other.gameObject).GetComponent<EnemyControlBase>();
						if(_ecb)
						{
								if(_ecb.isEnemyCol())
								{
										Hurt(1);
										return;		
								}
						}
				}
			}
				
		}
		
		
		
		
		
		
		
		
		
		public void colProps(Collider2D other)
		{
				// Only the first matching tag is handled; each branch returns.
				if(other.CompareTag(prop_add_power))
				{	
						effectAddPropsInstantiate();
					  
				        NoticePlaneChangePower();

						
						return;					
				}		
				if(other.CompareTag(prop_wing_plane))
				{
						effectAddPropsInstantiate();
						AutoPlayManage.getInstance().playAddWingPlaneAudio();
						propsActionControl _pac =  other.gameObject.transform.GetComponent<propsActionControl>();
						ChangeSmallPlane(gameObject,_pac.currentPropWingPlaneType);

						return;
				}
				
				
				if(other.CompareTag(prop_shield))
				{
						effectAddPropsInstantiate();
						OpenShield(other.transform.GetComponent<propsActionControl>().shieldDelayTime);
						return;
				}
				
			
				if(other.CompareTag(prop_money))
				{
					
						// The gold and normal money pickups are told apart by object name to
						// choose the sound; money plays no pickup effect.
						if(other.gameObject.name.Equals(propsActionControl.PROP_MONEY_GOLD))
						{
								AutoPlayManage.getInstance().playAddBigGoldAudio();
						}
						else if(other.gameObject.name.Equals(propsActionControl.PROP_MONEY_NORMAL))
						{
								AutoPlayManage.getInstance().playAddGoldAudio();
						}

						AddPlayerMoney(other.gameObject);	
						return;
				}
				
				if(other.CompareTag(prop_game_breaker))
				{	
						effectAddPropsInstantiate();
						AutoPlayManage.getInstance().playAddBreakerAudio();
						AddBreakPropsNum();
						return;
				}
			
				
				if(other.CompareTag(prop_life))
				{
						effectAddPropsInstantiate();
						AddPlayerLife();
						return;
				}
				
				
				
		}
		
		
		

		
		private void effectAddPropsInstantiate()
		{
		// The pool object is used only as a template. Each pickup gets a fresh copy attached to
		// the hero, which is destroyed after 2 seconds; if the pool gives nothing, no effect is
		// shown.
		GameObject _goinstance = GameUpdate.gamePool.getEffectAddProps();
				
				if(!_goinstance)
				{
						return;
				}
				
				
				GameObject _go = (GameObject)Instantiate (_goinstance);
				
				_go.transform.parent = transform;
				_go.transform.localPosition = new Vector3 (0f, 0f, 0f);
				
				_go.SetActive(true);
				
				Destroy(_go,2f);
		}		
		
		
		
		
}
