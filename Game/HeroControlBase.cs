/*
 * Shared hero logic that the per-hero controllers build on. It holds HP and life setup, the
 * shield, and pickup effects. The pickup effects are score, breaker count, power level, wing
 * planes and a life refill. Each of these writes to per-player state in StateManger or
 * GameScoreManager and then refreshes the P1 or P2 HUD, chosen by heroType. The shield runs as a
 * small state machine: OpenShield plays the opening animation, CompleteAction starts the timed
 * loop, UpdataShieldTime counts it down, and CloseShield plays the closing animation until
 * CompleteAction hides it.
 */
using UnityEngine;



public class HeroControlBase : MonoBehaviour
{

		protected PlayerControllerBase playerCB;
		
		protected bool isDie = false;
	
		protected bool isFire = false;
		
		public int id = 0;
		
		public int level = 0;
		
		/// <summary>
		/// Starting and maximum HP on difficulties other than hard.
		/// </summary>
		public static int HERO_NORMALL_LIFE = 5;
		
		
		private float hp;
		
		/// <summary>
		/// Static, so every hero instance shares one maximum; whichever instance last called
		/// SetMaxHp sets it for all.
		/// </summary>
		private static float maxHp;
		
		private Hero_State state = Hero_State.NORMAL;	

		
	

		public GameObject _smallItemOne;
		public GameObject _smallItemTwo;
		public GameObject _smallItemThree;
		
		
		
		
		
		
		protected bool _isShowCreateShield = false;
		/// <summary>
		/// Must be called before this hero's Start runs for a derived controller to open the
		/// revival shield there.
		/// </summary>
		public void setShowCreateShield()
		{
				_isShowCreateShield = true;
		}




		
		public void SetPlayerCB(PlayerControllerBase pcb)
		{
				this.playerCB = pcb;
		}

		public void initData ()
		{
				string _levelName = Application.loadedLevelName;
				HeroData _hd = HeroManger.getInstance().getHeroData(GetId());
		
				eDifficultyModeState _edifficultyModeState = StateManger.getInstance().getDifficultyModeState();
				// Hard mode gives one HP, so any single hit is fatal.
				if(_edifficultyModeState == eDifficultyModeState.hard)
				{
						SetHp(1);
						SetMaxHp(1);
				}
				else
				{
						SetHp (HERO_NORMALL_LIFE);
						SetMaxHp(HERO_NORMALL_LIFE);
				}
				
				
		}
		
		private bool isGod = false;
		public void SetIsGod(bool isgod)
		{
				this.isGod = isgod;
		}
		public bool GetIsGod()
		{
				return this.isGod;
		}
		
		
		
		public void SetState(Hero_State tempState)
		{
				this.state = tempState;
		}
		public Hero_State GetState()
		{
				return this.state;
		}
		
		
		protected eHeroType heroType = eHeroType.playerOne;
		public void SetHeroType(eHeroType type){
				this.heroType = type;
		}
		public eHeroType GetHeroType(){
				return this.heroType;
		}

		public void SetIsFire(bool fireTemp)
		{
				this.isFire = fireTemp;
		}
		public bool GetIsFire()
		{
				return this.isFire;
		}
		public void SetIsDie(bool isdie)
		{
				this.isDie = isdie;
		}
		public bool GetIsDie()
		{
				return this.isDie;
		}
		
		
		
		public void SetId(int tempId)
		{
				this.id = tempId;
		}
		public int GetId()
		{
				return this.id;
		}
		public void SetLevel(int tempLevel)
		{
				this.level = tempLevel;
		}
		public int GetLevel()
		{
				return this.level;
		}
		
		
		
	
		public void SetHp(float tempHp)
		{
				this.hp = tempHp;
		}
		public float GetHp()
		{
				return this.hp;
		}
		
		public void SetMaxHp(float tempNum)
		{
				maxHp = tempNum;
		}
		public float GetMaxHp()
		{
				return maxHp;
		}
		
		
		protected string enemyBullet = "enemyBullet";
		protected string enemyBulletCanDestroy = "enemyBulletCanDestroy";
		protected string enemyLaser = "enemyLaser";
		protected string enemyTag = "enemy";
		
		protected string prop_shield = "prop_shield";
		protected string prop_add_power = "prop_add_power";
		protected string prop_money = "prop_money";
		protected string prop_game_breaker = "prop_game_breaker";
		protected string prop_wing_plane = "prop_wing_plane";
		protected string prop_life = "prop_life";
	
		public void CompleteAction(object sender,Spine.CompleteArgs e){
				// The opening animation has ended. Switch to the looping shield and start the
				// countdown from the last requested duration. Setting isShieldState here makes the
				// hero immune only from this point, not during the opening.
				if(shieldEffect.animationName.CompareTo(shield_open)==0)
				{
						shieldEffect.state.SetAnimation(0,shield_normal,true);
						
						shieldDelayTimeIndex = shieldDelayTime;
						isShieldState = true;
						
						
				}
				// The closing animation has ended, so hide the whole shield object.
				if(shieldEffect.animationName.CompareTo(shield_guan)==0)
				{
						shieldEffect.transform.parent.gameObject.SetActive(false);
						isShieldState = false;
				}
		}
		
		protected string shield_normal = "Shield";
		protected string shield_guan = "Shield_guan";
		protected string shield_open = "Shield_open";
		public SkeletonAnimation shieldEffect;
		protected bool isShieldState = false;
		protected float shieldDelayTime = 0;
		protected float shieldDelayTimeIndex = 0;

		
		private string small_item_one = "small_item_one";
		private string small_item_two = "small_item_two";
		private string small_item_three = "small_item_three";
		
		public void OpenShield(float delayTime)
		{
				shieldDelayTime = delayTime;
				// If the shield is already up, the new duration is added to the time left. For
				// example, 2 s left plus a 5 s pickup gives 7 s. Otherwise the opening animation
				// starts, and the timer is set when it completes.
				if(isShieldState)
				{
					shieldDelayTimeIndex += shieldDelayTime;	
				}
				else
				{
						shieldEffect.transform.parent.gameObject.SetActive(true);
						shieldEffect.state.SetAnimation(0,shield_open,true);
				}
		}
		public void CloseShield()
		{
				shieldEffect.state.SetAnimation(0,shield_guan,true);
		}
		
		
		
		public void UpdataShieldTime()
		{
				if(isShieldState)
				{
						shieldDelayTimeIndex -=Time.deltaTime;
						if(shieldDelayTimeIndex<=0){
								// Protection ends as soon as the timer runs out, before the
								// closing animation finishes playing.
								isShieldState = false;
								CloseShield();	
						}
				}
				
		}
		
		
		
		
		public void updateHpBar(float currentHp)
		{
				// The HP fraction sent to the HUD is clamped at zero; for example, 3 HP of 5 gives
				// 0.6.
				float _hp = (currentHp/GetMaxHp());

				if(_hp<0)
				{
						_hp = 0;
				}
				
				switch(heroType)
				{
				case eHeroType.playerOne:
						combatUIPage.getInstacne.setP1HPProgressBarValue(_hp);
						break;
				case eHeroType.playerTwo:
						combatUIPage.getInstacne.setP2HPProgressBarValue(_hp);
						break;
				}
				
		}
		
		
		
		
		/// <summary>
		/// Adds one breaker to both the pickup statistics and the player's item count, then shows
		/// the new count in that player's HUD.
		/// </summary>
		public void AddBreakPropsNum()
		{
				if(heroType == eHeroType.playerOne)
				{
						GameScoreManager.getInstance().GetCurrentEatPropData(eHeroType.playerOne).eat_prop_game_breaker_num++;
						StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum++;
						combatUIPage.getInstacne.setP1InsuranceValue(StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerOne).propBreakerNum);
				}
				else if(heroType == eHeroType.playerTwo)
				{
						GameScoreManager.getInstance().GetCurrentEatPropData(eHeroType.playerTwo).eat_prop_game_breaker_num++;
						StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum++;
						combatUIPage.getInstacne.setP2InsuranceValue(StateManger.getInstance().GetCurrentPlayerItemData(eHeroType.playerTwo).propBreakerNum);
				}
		}
		
		
		
		
		
		
		/// <summary>
		/// The pickup's moneyAddNum adds to both the level score shown in the HUD and the
		/// money-collected total.
		/// </summary>
		public void AddPlayerMoney(GameObject obj)
		{
				if(heroType == eHeroType.playerOne)
				{
						GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore+= obj.GetComponent<propsActionControl>().moneyAddNum;
						combatUIPage.getInstacne.setP1ScoreValue(GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
				}
				else if(heroType == eHeroType.playerTwo)
				{
						GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).currentLevelScore+= obj.GetComponent<propsActionControl>().moneyAddNum;
						combatUIPage.getInstacne.setP2ScoreValue(GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).currentLevelScore);
				}

				if(heroType == eHeroType.playerOne)
				{
						GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).eatGameMoneyNum += obj.GetComponent<propsActionControl>().moneyAddNum;
				}
				else if(heroType == eHeroType.playerTwo)
				{
						GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo).eatGameMoneyNum += obj.GetComponent<propsActionControl>().moneyAddNum;		
				}
				
		}
		
		
		
		/// <summary>
		/// Refills HP to the shared maximum. A heroType other than player one or two changes
		/// nothing.
		/// </summary>
		public void AddPlayerLife()
		{		
				if(heroType == eHeroType.playerOne)
				{
						SetHp(GetMaxHp());
						updateHpBar(GetMaxHp());
				}
				else if(heroType == eHeroType.playerTwo)
				{
						SetHp(GetMaxHp());
						updateHpBar(GetMaxHp());		
				}
		}


		public void NoticePlaneChangePower()
		{
				int playerLev = StateManger.getInstance().PlayOneLauncherLevel;
				if(heroType == eHeroType.playerTwo)
				{
					playerLev = StateManger.getInstance().PlayTwoLauncherLevel;
				}
			
			
				// At the maximum launcher level nothing happens. Otherwise the level goes up by
				// one. For example, with a maximum of 4, going from 3 to 4 sends that player's
				// super-change notification, resets the change-over flag and plays the super
				// audio.
				if(playerLev < playerCB.fireLevelMax)
				{
						playerLev+=1;
						
						if(playerLev>=playerCB.fireLevelMax)
						{
								playerLev = playerCB.fireLevelMax;

								if(heroType == eHeroType.playerOne)
								{
										NotificationCenter.getInstance().PostNotification (this,"StartChangeSuperOne",1);
										StateManger.getInstance().SetIsChangePlaneOver(false);
								}
								else if(heroType == eHeroType.playerTwo)
								{
										NotificationCenter.getInstance().PostNotification (this,"StartChangeSuperTwo",2);
										StateManger.getInstance().SetIsChangePlaneOver(false);
								}

						}


						if(heroType == eHeroType.playerOne)
						{
								StateManger.getInstance().PlayOneLauncherLevel = playerLev;
						}
						else if(heroType == eHeroType.playerTwo)
						{
								StateManger.getInstance().PlayTwoLauncherLevel = playerLev;	
						}
						

						
					                   
						if(playerLev>=playerCB.fireLevelMax)
						{								
							  AutoPlayManage.getInstance().playAddSuperPowerAudio();
						}
						else
						{								
								AutoPlayManage.getInstance().playAddPowerAudio();
						}
						
				}
				
				
		}
		
		
		
		
		
		
		public void changeSmall(ePropWingPlaneType type)
		{
				// Hides all three wing planes first, so at most one is visible and a type outside
				// one to three leaves all hidden.
				_smallItemOne.SetActive(false);
				_smallItemTwo.SetActive(false);
				_smallItemThree.SetActive(false);
				
				
				
				switch(type)
				{
				case ePropWingPlaneType.one:
						_smallItemOne.SetActive(true);
						break;
				case ePropWingPlaneType.two:
						_smallItemTwo.SetActive(true);
						break;
				case ePropWingPlaneType.three:
						_smallItemThree.SetActive(true);
						break;
				}
				
				
				
		}
		
		
		
		
		public void ChangeSmallPlane(GameObject obj,ePropWingPlaneType type)
		{
				
				
				if(heroType == eHeroType.playerOne)
				{
						StateManger.getInstance().HeroOneWinPlaneType = type;
				}
				else if(heroType == eHeroType.playerTwo)
				{
						StateManger.getInstance().HeroTwoWinPlaneType = type;
				}
				
				
				
				// Only direct children are searched. If one is named "small_item", the wing planes
				// on this object are switched. Otherwise the launcher check for this player is run
				// instead.
				foreach(Transform child in obj.transform)
				{
						if(child.name.Equals("small_item"))
						{
								changeSmall(type);
								return;
						}
				}

				if(heroType == eHeroType.playerOne)
				{
						GameUpdate.getInstance.checkLauncher( BJGameTools.getInstance().getPlayerOne(),heroType,playerCB );
				}
				else if(heroType == eHeroType.playerTwo)
				{
						GameUpdate.getInstance.checkLauncher( BJGameTools.getInstance().getPlayerTwo(),heroType,playerCB );
				}
		}
		
		
		public void FlashHurt()
		{
				// Needs a FlashAction component on the same object.
				gameObject.GetComponent<FlashAction>().FlashHurt();
		}	
		
		
}
