/*
 * Hero gun or turret that fires pooled bullets through HeroFireManger at a fixed interval. In the
 * UI state, Update fires (if allowed) at the level set by setUiFireCount. In live play with a
 * ready player, it shows the muzzle effect, reads the owner's launcher level from StateManger and
 * fires. updateFire runs two separate countdowns, one throttling the fire sound and one gating
 * shots, and routes each shot by launcher type.
 */
using UnityEngine;
using com.velbedor.tools;

public class HeroLauncherNormal : HeroLauncherBase 
{

	private bool _isUIFire = true;


	// Use this for initialization
	void Start () 
	{
		m_transform = transform; 

	}

	public void setIsUiFire(bool isfire)
	{
		_isUIFire = isfire;
	}

	public bool isUiFire()
	{
		return _isUIFire;
	}

	// Update is called once per frame
	void Update () 
	{
		if(GameUpdate._gamePause)
			return;
		if(StateManger.getInstance().GameState == eGame_World_State.begin )
			return;

		if(StateManger.getInstance().GameState == eGame_World_State.over)
			return;

        if(StateManger.getInstance().GameState == eGame_World_State.ui)
		{
			// The UI path skips the player checks and keeps whatever fireLevel was last set.
			if(!_isUIFire)
				return;

			updateFire ();
			return;
		}

		if((playerCB != null) && StateManger.getInstance().GetIsChangePlaneOver())
		{
            if(StateManger.getInstance().GameState == eGame_World_State.playing && playerCB.GetIsChangeOver() && playerCB.GetIsRevivePathOver())
            {
			    if(fireEffect && !fireEffect.transform.gameObject.activeSelf)
				    fireEffect.transform.gameObject.SetActive(true);
		
			    if(ownerType == Buttle_Owner_Type.HERO_ONE)
				    fireLevel = StateManger.getInstance().PlayOneLauncherLevel;
			    else if(ownerType == Buttle_Owner_Type.HERO_TWO)
				    fireLevel = StateManger.getInstance().PlayTwoLauncherLevel;

			    updateFire();
            }
		}
		else
		{
			// The effect is hidden only when there is no player controller or the plane change is
			// still running; other non-playing cases leave it as it was.
			if(fireEffect && fireEffect.transform.gameObject.activeSelf)
				fireEffect.transform.gameObject.SetActive(false);
		}
	}
    
	private void updateFire()
	{
		if(GameLogicManager.getInstance != null && !GameLogicManager.getInstance.isHeroFireLauncher())
			return;

		// fireInterval starts at zero, so the first call fires at once; later shots come every
		// fireTimeDelay seconds, 0.1 by default.
		fireInterval -= Time.deltaTime;


		_fireSoundDelayCount -= Time.deltaTime;
		
		if(_fireSoundDelayCount <= 0)
		{
			_fireSoundDelayCount = _fireSoundDelayTime;

			if(playFireSound) 
			{
				// Only the main launcher switches sound, using superFireSound from fire level 4
				// up; a missing clip just stays silent.
				if(lanucherType == eLauncherType.main && fireLevel >= 4)
				{
					if(superFireSound != null)
						audio.PlayOneShot(superFireSound);
				}
				else
				{
					if(fireSound != null)
						audio.PlayOneShot(fireSound);
				}
			}
		}

		if(fireInterval <= 0)
		{
			fireInterval = fireTimeDelay;

			switch(lanucherType)
			{
			case eLauncherType.main_super2:
				HeroFireManger.getInstance().fireSuperTwo(fireLevel , ownerType , -1 , buttleType , m_transform , buttleParent , buttleAngleLevelOne);
				break;
			case eLauncherType.main:
				HeroFireManger.getInstance().fire(fireLevel , ownerType , -1 , buttleType , m_transform , buttleParent , buttleAngleLevelOne);
				break;
			case eLauncherType.small:
				HeroFireManger.getInstance().TurretFire(isLeft, fireLevel , ownerType , -1 , buttleType , m_transform , buttleParent , buttleAngleLevelOne);
				break;
			case eLauncherType.main_super:
				HeroFireManger.getInstance().firePlaneSuper(fireLevel , ownerType , -1 , buttleType , m_transform , buttleParent , buttleAngleLevelOne);
				break;
			case eLauncherType.main_wing:	
				// Launcher types and wing bullet types not listed here fire nothing.
				switch(buttleType)
				{
				case buttle_type.one_small_plane_buttle:
					HeroFireManger.getInstance().fireWingPlane(isLeft, fireLevel, ownerType, -1, buttleType, m_transform, buttleParent , buttleAngleLevelOne);
					break;
				case buttle_type.two_small_plane_buttle:
					HeroFireManger.getInstance().fireWingPlane(isLeft, fireLevel, ownerType, -1, buttleType, m_transform, buttleParent , buttleAngleLevelOne);
					break;
				case buttle_type.three_small_plane_buttle:
					// The third wing type also spawns a laser effect 30 units ahead on z, parented
					// and tagged with this owner, before the normal wing shot.
					GameObject laserOne = GameUpdate.gamePool.InitializeLaserOneEffect(m_transform.position + new Vector3(0 , 0 , 30));
					laserOne.transform.parent = buttleParent;
					laserOne.GetComponent<HeroBulletControlBase>().ownerType = ownerType;
					HeroFireManger.getInstance().fireWingPlane(isLeft, fireLevel, ownerType, -1, buttleType, m_transform, buttleParent , buttleAngleLevelOne);
					break;
				}
				break;
			}
		}
	}

	public void setUiFireCount(int count)
	{
		fireLevel = count;
	}
}
