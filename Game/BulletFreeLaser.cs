/*
 * Laser beam that runs a warning, fire and over cycle and then idles. beginTrachUpdate aims it by
 * _angle and enters warning, where a red line toward the target grows and fades in for
 * _warningTime seconds. Fire draws two LineRenderers whose reach accelerates out to the target or
 * to a layer-13 raycast hit. It also sizes a BoxCollider2D along the beam and plays audio. Over
 * fades both lines for _overTime seconds and then returns to normal, where the lines and collider
 * are collapsed. startBase has to run before the first state change, because it caches the
 * renderers and the collider.
 */
using UnityEngine;

/// <summary>
/// 任意方向激光
/// 1 warning
/// 2 fire
/// </summary>
public class BulletFreeLaser : EnemyBulletBase
{
	/// <summary>
	/// Default beam reach, in world units, used when no end target is set.
	/// </summary>
	private const int SCREEN_WIDTH = 1080;
	private const int STATE_NORMAL  	= 0;
	private const int STATE_WARNING  	= 1;
	private const int STATE_FIRE  		= 2;
	private const int STATE_OVER  		= 3;
	public     float _warningMaxWidth   	= 10f;
	public     float _warningWidthSpeed   	= 0.1f;
	public     float _laserMaxWidth   	    = 30f;
	public     float _laserSmallWidth   	= 20f;
	public     float _laserWidthSpeed   	= 0.2f;
	public     float _fadeSpeed				= 100f;
	private    float _warningTime			= 2f;
	private    float _warningAlphaSpeed		= 0.2f;
	public     float _fireTime				= 1f;
	public     float _overTime				= 1f;
	/// <summary>
	/// -1 means there is no separate start width, so each line is drawn with one width. Any other
	/// value makes the start end ramp up to this width.
	/// </summary>
	private    float _warningStartWidth		= -1f;
	private    float _laserStartWidth		= -1f;
	private    float _fireAccelerated		= 400f;
    
	private    RaycastHit checkHit;
	public 	   GameObject _warningLineObject;
	LineRenderer _warningLineRender;
	float  	   _warningWidth;
	float      _warningStartWidthCount;
  	BoxCollider2D _lineBoxCol2d;
	public     GameObject _laserSmallObject;
	LineRenderer  _lineSmallRender;
	public     GameObject _laserBigObject;
	LineRenderer  _lineBigRender;
	float 		_distance;
	float       _laserWidth;
	float       _laserStartWidthCount;
	float       _laserSmallWidthCount;
	public      Color _laserSmallColor;
	public      Color _laserBigColor;
	float       _beginTintAlpha;
	private     int  _state;
	/// <summary>
	/// Raycasts in updateFire only hit layer 13.
	/// </summary>
	LayerMask 	mask 			= 	1 << 13;
	private     Vector3 direction;
	private     float _warningTimeCount;
	private     float _warningAlpha;
	private     float _fireTimeCount;
	private     float _overTimeCount;
	public 		GameObject _laserStart;
	public 		GameObject _laserEnd;
	private     GameObject _moveEndTarget;
	public 		GameObject _laserEndPathEffect;
	GameObject _laserEndPathEffectPrefab;
	AudioControl			  _fireAudio;
	private     float lastAlpha;
	private     float _fireDistanceSpeed;
	private     float _fireDistance;

    public void setWarningStartWidth(float width)
    {
        _warningStartWidth = width;
    }

    public void setLaserStartWidth(float width)
	{
		_laserStartWidth = width;
	}

	public void startLaserStart()
	{
		_laserStart.SetActive(true);
	}

	public void endLaserStart()
	{
		_laserStart.SetActive(false);
	}

	public void setMoveEndTarget(GameObject moveEndTarget)
	{
		_moveEndTarget = moveEndTarget;
	}

	/// <summary>
	/// The path-effect clone starts inactive and is shown on the first frame the beam end is
	/// placed.
	/// </summary>
	public void startLaserEnd()
	{
		if(!_laserEnd.activeSelf)
		{
			_laserEnd.SetActive(true);
		}

		if(_laserEndPathEffect && !_laserEndPathEffect.activeSelf)
		{
			_laserEndPathEffect.SetActive(true);
		}
	}

	public void endLaserEnd()
	{
		if(_laserEnd.activeSelf)
		{
			_laserEnd.SetActive(false);
		}
	}

	/// <summary>
	/// The path effect keeps the given x and y, but its z is fixed at 670.
	/// </summary>
	public void setLaserEndPostion(Vector3 pos)
	{
		_laserEnd.transform.position = pos;
		if(_laserEndPathEffect)
		{
			_laserEndPathEffect.transform.position = new Vector3(pos.x,pos.y,670);
		}
	}

	public void setOverTime(float time)
	{
		_overTime = time;
	}

	public void setFireTime(float fireTime)
	{
		_fireTime = fireTime;
	}

	public void setWarningTime(float warningTime)
	{
		_warningTime = warningTime;
	}

	public void setLaserSmallColor(Color color)
	{
		_laserSmallColor = color;
	}

	public void setLaserBigColor(Color color)
	{
		_laserBigColor = color;
	}

	public void setFadeSpeed(float fadeSpeed)
	{
		_fadeSpeed = fadeSpeed;
	}

	public void setLaserMaxWidth(float laserWidth)
	{
		_laserMaxWidth = laserWidth;
	}

	public void setLaserSmallWidth(float smallWidth)
	{
		_laserSmallWidth = smallWidth;
	}

	public void setLaserWidthSpeed(float laserWidthSpeed)
	{
		_laserWidthSpeed = laserWidthSpeed;
	}

	public void setWarningMaxWidth(float warningMaxWidth)
	{
		_warningMaxWidth = warningMaxWidth;
	}

	public void setWarningWidthSpeed(float warningWidthSpeed)
	{
		_warningWidthSpeed = warningWidthSpeed;
	}

	private void changeState(int state)
	{
		// _state is set before the init method runs. trackUpdate has no branch for STATE_NORMAL,
		// so the laser stays idle until beginTrachUpdate starts a new warning.
		_state = state;

		if(state == STATE_NORMAL)
		{
			initNormal();
		}
		else if(_state == STATE_WARNING)
		{
			initWarning();
		}
		else if(state == STATE_FIRE)
		{
			initFire();
		}
		else if(state == STATE_OVER)
		{
			initOver();
		}
	}
	public override void beginTrachUpdate ()
	{
		Quaternion rotation = Quaternion.Euler(0,0,-_angle) * this.transform.rotation;
		// direction is the rotated local up axis. The warning line and the beam follow it when no
		// end target is set.
		direction = rotation * Vector3.up;
		this.transform.rotation = rotation;

		if(_speedMax == 0f)
		{
			_speedMax =  _speed;
		}

		if(_angleMax == 0f)
		{
			_angleMax = _angle;
		}

		changeState(STATE_WARNING);
	}

	protected override void startBase()
	{
		base.startBase();
        // The line objects are reparented under this transform. The assigned path effect is kept
        // as the template that initFire clones on each fire. initNormal needs the cached
        // components, so it runs last.
        _lineBoxCol2d = this.gameObject.GetComponent<BoxCollider2D>();
        _laserSmallObject.transform.parent = _thisTransform;
        _lineSmallRender = _laserSmallObject.GetComponent<LineRenderer>();
        _laserBigObject.transform.parent = _thisTransform;
        _lineBigRender = _laserBigObject.GetComponent<LineRenderer>();
        _warningLineObject.transform.parent = _thisTransform;
        _warningLineRender = _warningLineObject.GetComponent<LineRenderer>();
        _fireAudio = GetComponent<AudioControl>();
        _laserEndPathEffectPrefab = _laserEndPathEffect;
        initNormal();
    }

    private void initNormal()
	{
		_lineBoxCol2d.size = new Vector2(0,0);
		_lineBoxCol2d.center = new Vector2(0,0);

		_lineSmallRender.SetPosition(0,_thisTransform.position);
		_lineSmallRender.SetPosition(1,_thisTransform.position);
		_lineSmallRender.SetWidth(0,0);

		_lineBigRender.SetPosition(0,_thisTransform.position);
		_lineBigRender.SetPosition(1,_thisTransform.position);
		_lineBigRender.SetWidth(0,0);

		_warningLineRender.SetPosition(0,_thisTransform.position);
		_warningLineRender.SetPosition(1,_thisTransform.position);
		_warningLineRender.SetWidth(0,0);


		endLaserStart();
		endLaserEnd();

	}

	private void initWarning()
	{
		startLaserStart();
		_beginTintAlpha = 0;
		_warningWidth = 0;
		_warningAlpha = 0;
		_warningTimeCount = 0;
		_warningStartWidthCount = 0;
	}

	private void updateWarning()
	{
		_warningTimeCount += Time.deltaTime;
		// The state switch happens before any drawing that frame.
		if(_warningTimeCount >= _warningTime)
		{
			changeState(STATE_FIRE);
			return;
		}

		// Widths grow per frame, not per second. With the defaults of 0.1 and a max of 10, the
		// warning line reaches full width after 100 frames.
		_warningWidth += _warningWidthSpeed;
		if(_warningWidth > _warningMaxWidth)
		{
			_warningWidth = _warningMaxWidth;
		}

		_warningStartWidthCount += _warningWidthSpeed;
		if(_warningStartWidthCount >= _warningStartWidth)
		{
			_warningStartWidthCount = _warningStartWidth;
		}

		_warningLineRender.SetPosition(0,_thisTransform.position);
		_warningLineRender.SetPosition(1,getMoveTargetPostion());
		if(_warningStartWidth == -1)
		{
			_warningLineRender.SetWidth(_warningWidth,_warningWidth);
		}
		else
		{
			_warningLineRender.SetWidth(_warningStartWidthCount,_warningWidth);
		}


		// Alpha grows per second. At the default 0.2/s and a 2 s warning it reaches only about 0.4
		// before firing, and updateFire then fades it out at the same rate.
		_warningAlpha += _warningAlphaSpeed * Time.deltaTime;
		if(_warningAlpha>1)
		{
			_warningAlpha = 1;
		}
		Color warningColor = new Color(1,0,0,_warningAlpha);
		_warningLineRender.SetColors(warningColor,warningColor);

	}

	private void initFire()
	{
		_laserWidth = 0;
		_laserSmallWidthCount = 0;
		_laserStartWidthCount = 0;
		_fireTimeCount = 0;
		_fireDistance = 0;
		_fireDistanceSpeed = 0;
		startLaserStart();

		if(_fireAudio)
		{
			_fireAudio.Play();
		}

		if(_laserEndPathEffectPrefab)
		{
			// Each fire takes a new clone of the assigned object. initOver destroys that clone 20 s
			// after firing ends.
			_laserEndPathEffect = Instantiate(_laserEndPathEffectPrefab) as GameObject;
			_laserEndPathEffect.SetActive(false);
		}
	}

	private void updateFire()
	{

		float distance = getMoveTargetDistance();
		// This call is made for its side effect: with a target it refreshes direction toward the
		// target before the raycast.
		getMoveTargetDirection();
		Vector2 thispos = new Vector2(_thisTransform.position.x,_thisTransform.position.y);
		RaycastHit2D hit = Physics2D.Raycast(thispos, new Vector2(direction.x,direction.y), distance, mask.value);

		// The reach speed gains 400 each frame, and the reach grows by speed times frame time. At
		// 60 fps the reach is about 6.7 after frame 1, 20 after frame 2 and 40 after frame 3,
		// capped at the target distance.
		_fireDistanceSpeed += _fireAccelerated;
		_fireDistance += _fireDistanceSpeed * Time.deltaTime;

		if(_fireDistance > distance)
		{
			_fireDistance = distance;
		}

		Vector3 newPos = _thisTransform.position + direction * _fireDistance;
		// A hit overrides the growing reach: the beam ends at the hit point at once. _fireDistance
		// becomes the hit distance plus 2, so the collider reaches slightly past the hit. With no
		// hit and no target, the end marker is hidden.
		if (hit)
		{
			distance = Vector2.Distance(thispos,hit.point);
			newPos = hit.point;

			_fireDistance = distance + 2f;//距离误差
			setLaserEndPostion(newPos);
			startLaserEnd();
		}
		else if(_moveEndTarget == null)
		{
			endLaserEnd();
		}
		else
		{
			setLaserEndPostion(_moveEndTarget.transform.position);
			startLaserEnd();
		}
		

		_lineBigRender.SetPosition(0,_thisTransform.position);
		_lineBigRender.SetPosition(1,newPos);
		_laserWidth += _laserWidthSpeed;

		if(_laserWidth > _laserMaxWidth)
		{
			_laserWidth = _laserMaxWidth;
		}

		// Start widths only ramp when _laserStartWidth is set. With -1 the counter is clamped to
		// -1, and both ends use one width.
		_laserStartWidthCount += _laserWidthSpeed;
	
		if(_laserStartWidthCount >=  _laserStartWidth)
		{
			_laserStartWidthCount = _laserStartWidth;
		}
		if(_laserStartWidth == -1)
		{
			_lineBigRender.SetWidth(_laserWidth,_laserWidth);
		}
		else
		{
			_lineBigRender.SetWidth(_laserStartWidthCount,_laserWidth);
		}


		_lineSmallRender.SetPosition(0,_thisTransform.position);
		_lineSmallRender.SetPosition(1,newPos);
		_laserSmallWidthCount += _laserWidthSpeed;
		if(_laserSmallWidthCount >= _laserSmallWidth)
		{
			_laserSmallWidthCount = _laserSmallWidth;
		}
		if(_laserStartWidth == -1)
		{
			_lineSmallRender.SetWidth(_laserSmallWidthCount,_laserSmallWidthCount);
		}
		else
		{
			_lineSmallRender.SetWidth(_laserStartWidthCount,_laserSmallWidthCount);
		}

		// The collider's local y runs along the beam because the transform faces direction.
		// Centering it at half the reach makes it span from the muzzle to the reach.
		_lineBoxCol2d.size = new Vector2(_laserWidth,_fireDistance);
		_lineBoxCol2d.center = new Vector2(0,_fireDistance/2);

		// With the default fade speed of 100 per second the beam is opaque after 0.01 s. lastAlpha
		// keeps the value reached so that updateOver can fade from it.
		_beginTintAlpha	+= _fadeSpeed * Time.deltaTime;
		if(_beginTintAlpha > 1)
		{
			_beginTintAlpha = 1;
		}

		lastAlpha = _beginTintAlpha;

		Color smallColor = new Color(_laserSmallColor.r,_laserSmallColor.g,_laserSmallColor.b,lastAlpha);
		_lineBigRender.SetColors(smallColor,smallColor);

		Color bigColor = new Color(_laserBigColor.r,_laserBigColor.g,_laserBigColor.b,lastAlpha);
		_lineSmallRender.SetColors(bigColor,bigColor);

		// Any warning alpha left over keeps fading along the current beam during fire.
		if(_warningAlpha!=0)
		{
			_warningLineRender.SetPosition(0,_thisTransform.position);
			_warningLineRender.SetPosition(1,_thisTransform.position+direction*distance);

			_warningAlpha -= _warningAlphaSpeed * Time.deltaTime;
			if(_warningAlpha<0)
			{
				_warningAlpha = 0;
			}
			Color warningColor = new Color(1,0,0,_warningAlpha);
			_warningLineRender.SetColors(warningColor,warningColor);
		}

		_fireTimeCount += Time.deltaTime;
		if(_fireTimeCount >= _fireTime)
		{
			changeState(STATE_OVER);
		}

	}

	private void initOver()
	{
		// Stops audio and hides the end marker. The beam lines keep their last positions, and
		// updateOver fades them.
		if(_fireAudio)
		{
			_fireAudio.Stop();
		}
		_overTimeCount = 0;
		endLaserEnd();
		if(_laserEndPathEffect)
		{
			Destroy(_laserEndPathEffect,20);
		}
	}

	private void updateOver()
	{
		// The collider is collapsed on every over frame. lastAlpha drops by _overTime per second
		// while the state lasts _overTime seconds. With 1, both finish together. With 2, the alpha
		// is 0 after 0.5 s but the state ends at 2 s.
		_lineBoxCol2d.size = new Vector2(0,0);
		_lineBoxCol2d.center = new Vector2(0,0);
		lastAlpha -= _overTime * Time.deltaTime;
		if(lastAlpha < 0)
		{
			lastAlpha = 0;
		}
		Color smallColor = new Color(_laserSmallColor.r,_laserSmallColor.g,_laserSmallColor.b,lastAlpha);
		_lineBigRender.SetColors(smallColor,smallColor);
		Color bigColor = new Color(_laserBigColor.r,_laserBigColor.g,_laserBigColor.b,lastAlpha);
		_lineSmallRender.SetColors(bigColor,bigColor);

		_overTimeCount += Time.deltaTime;
		if(_overTimeCount >= _overTime)
		{
			changeState(STATE_NORMAL);
			return;
		}
	}

	protected override void trackUpdate()
	{
		updateMoveTargetRotate();

		if(_state == STATE_WARNING)
		{
			updateWarning();
		}
		else if (_state == STATE_FIRE)
		{
			updateFire();
		}
		else if(_state == STATE_OVER)
		{
			updateOver();
		}
	}

	/// <summary>
	/// These overrides are empty: for this laser, the collision check, the off-screen check and
	/// DestroyObj do nothing.
	/// </summary>
	protected override void checkCol()
	{
	}

	protected override void DestroyChecker()
	{
	}

	protected override void DestroyObj()
	{
	}

	Vector3 getMoveTargetPostion()
	{
		// Without a target, the warning line reaches SCREEN_WIDTH units along direction.
		if(_moveEndTarget == null)
		{
			return _thisTransform.position + direction * SCREEN_WIDTH;
		}
		else
		{
			return _moveEndTarget.transform.position;
		}
	}

	Vector3 getMoveTargetDirection()
	{
		if(_moveEndTarget == null)
		{
			return direction;
		}
		else
		{
			// The PointToAngle result is used as a z rotation, so direction becomes the rotated up
			// axis pointing toward the target.
			float angle = BJGameTools.getInstance().PointToAngle(_thisTransform.position,_moveEndTarget.transform.position);
			direction = Quaternion.Euler(0,0,angle) * Vector3.up;
			return direction;
		}
	}

	float getMoveTargetDistance()
	{
		if(_moveEndTarget == null)
		{
			return SCREEN_WIDTH;
		}
		else
		{
			return Vector3.Distance(_thisTransform.position,_moveEndTarget.transform.position);
		}
	}

	void updateMoveTargetRotate()
	{
		// This runs first in every trackUpdate, so with a target the laser turns toward it each
		// frame in every state.
		if(_moveEndTarget == null)
		{
			return;
		}

		float angle = BJGameTools.getInstance().PointToAngle(_thisTransform.position,_moveEndTarget.transform.position);
		Quaternion rotation = Quaternion.Euler(0,0,angle);
		direction = rotation * Vector3.up;
		_thisTransform.rotation = rotation;
	}
}
