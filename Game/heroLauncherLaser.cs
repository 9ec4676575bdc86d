/*
 * Hero weapon that fires one reusable laser object on a fixed cycle. Start instantiates the laser
 * under this launcher, hides it and sums the phase times into the cycle length. Update fires only
 * during live play with a ready player. updateFire waits out the cycle and the previous laser,
 * then reactivates the laser, pushes every width, colour, timing and angle setting into it and
 * starts it.
 */
using UnityEngine;
using com.velbedor.tools;

public class HeroLauncherLaser : HeroLauncherBase 
{
	public GameObject _laserBullet;
	HeroFreeLaserBullet _heroLaserBullet;
	float _laserFireTime;
	float _laserFireCount;

	public Color _laserSmallColor;
	public Color _laserBigColor;

    public float _fireAngle;

	public float _fireTime = 3;
	public float _overTime = 1;
	public float _warningTime = 2;
	public float _warningMaxWidth = 10;
	public float _warningWidthSpeed = 0.1f;
	public float _laserMaxWidth = 30;
	public float _laserSmallWidth = 20;
	public float _laserWidthSpeed = 0.2f;
	public float _fadeSpeed = 100;

	private void Start () 
	{
		m_transform = transform; 


		// The prefab field is replaced by its instance, so the same laser object is reused for
		// every shot.
		_laserBullet = Instantiate(_laserBullet) as GameObject;
		_laserBullet.transform.parent = m_transform;
		_laserBullet.transform.localPosition =  Vector3.zero;
		_laserBullet.SetActive(false);
		_laserFireCount = 0;

		HeroLaserControl hlc = _laserBullet.GetComponent<HeroLaserControl>();
		// ownerType is copied only once here, so CheckerPlayerController has to run before Start
		// for the laser to carry the right owner.
		hlc.ownerType = ownerType;
		_heroLaserBullet = _laserBullet.GetComponent<HeroFreeLaserBullet>();
		// With the defaults, this is 2 + 3 + 1 + 0.1 = 6.1 seconds between laser starts.
		_laserFireTime = _warningTime + _fireTime + _overTime + fireTimeDelay;
	}



	private void Update () 
	{
		if(GameUpdate._gamePause)
			return;
		if(StateManger.getInstance().GameState == eGame_World_State.begin )
			return;

		if(StateManger.getInstance().GameState == eGame_World_State.over)
			return;

		if((playerCB != null) && StateManger.getInstance().GetIsChangePlaneOver())
		{
			if (StateManger.getInstance().GameState == eGame_World_State.playing && playerCB.GetIsChangeOver() && playerCB.GetIsRevivePathOver()) {
				updateFire ();
			}
		}
	}

	private void updateFire()
	{
		if(GameLogicManager.getInstance != null && !GameLogicManager.getInstance.isHeroFireLauncher())
			return;

		_laserFireCount -= Time.deltaTime;
		if (_laserFireCount > 0)
			return;

		// Nothing fires, and no firing sound plays, while the previous laser is unfinished.
		if (!_heroLaserBullet.isFinshOver())
			return;

		_fireSoundDelayCount -= Time.deltaTime;

		// The fire sound is throttled by its own counter, which only counts down on frames that
		// reach this point.
		if(_fireSoundDelayCount <= 0)
		{
			_fireSoundDelayCount = _fireSoundDelayTime;
			if(playFireSound) 
				audio.PlayOneShot(fireSound);
		}

		_laserFireCount = _laserFireTime;

		_laserBullet.SetActive(true);

		if (_heroLaserBullet)
		{
			_heroLaserBullet.setFireTime(_fireTime);
			_heroLaserBullet.setOverTime(_overTime);
			_heroLaserBullet.setWarningTime(_warningTime);
			_heroLaserBullet.setWarningMaxWidth(_warningMaxWidth);
			_heroLaserBullet.setWarningWidthSpeed(_warningWidthSpeed);
			_heroLaserBullet.setLaserMaxWidth(_laserMaxWidth);
			_heroLaserBullet.setLaserSmallWidth(_laserSmallWidth);
			_heroLaserBullet.setLaserWidthSpeed(_laserWidthSpeed);
			_heroLaserBullet.setLaserSmallColor(_laserSmallColor);
			_heroLaserBullet.setLaserBigColor(_laserBigColor);
			_heroLaserBullet.setFadeSpeed(_fadeSpeed);
            _heroLaserBullet.setAngle(_fireAngle);
			// beginTrachUpdate comes after all the setters, so the laser starts with this shot's
			// settings.
			_heroLaserBullet.beginTrachUpdate();
		}
	}




}
