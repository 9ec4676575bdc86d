/*
 * Draws a laser that moves through warning, firing and fading phases along a fixed direction,
 * built on EnemyBulletBase. startBase finds the box collider and the three line renderers and
 * collapses them. beginTrachUpdate turns the object by -_angle, stores its facing as direction and
 * enters the warning state. trackUpdate then calls the update method for the current _state. Each
 * update advances its own timer and calls changeState to enter the next phase, which also runs
 * that phase's init method. The box collider has a size only while firing, and isFinshOver reports
 * the final state.
 */
using UnityEngine;

public class HeroFreeLaserBullet : EnemyBulletBase {

	/// <summary>
	/// Both width speeds are added once per frame and not scaled by Time.deltaTime, so how fast the
	/// lines widen depends on frame rate. _fadeSpeed is per second.
	/// </summary>
	public float _warningMaxWidth = 10f;
	public float _warningWidthSpeed = 0.1f;
	public float _laserMaxWidth = 30f;
	public float _laserSmallWidth = 20f;
    public float _laserWidthSpeed = 0.2f;
	public float _fadeSpeed = 100f;

	public GameObject _warningLineObject = null;
	private LineRenderer _warningLineRender = null;
	private float _warningWidth = 0f;
	private BoxCollider2D _lineBoxCol2d = null;


	public GameObject _laserSmallObject = null;
	private LineRenderer _lineSmallRender = null;
	public GameObject _laserBigObject = null;
	private LineRenderer _lineBigRender = null;

	private float _distance = 0f;
	private float _laserWidth = 0f;
	private float _laserSmallWidthCount = 0f;
	public Color _laserSmallColor;
	public Color _laserBigColor;

	private float _beginTintAlpha = 0f;

	private Vector3 direction;

    /// <summary>
    /// Used as the full beam length in world units and as the raycast range.
    /// </summary>
    private const int SCREEN_WIDTH = 1080;
	/// <summary>
	/// Starts at FINISH, and trackUpdate ignores both FINISH and NORMAL, so nothing animates until
	/// beginTrachUpdate runs.
	/// </summary>
	private int _state = STATE_FINISH;
	private const int STATE_NORMAL = 0;
	private const int STATE_WARNING = 1;
    private const int STATE_FIRE = 2; 
    private const int STATE_OVER = 3;
    private const int STATE_FINISH = 4;
    private float _warningTime = 2f;
    private float _warningTimeCount = 0f;
    private float _warningAlphaSpeed = 0.2f;
    private float _warningAlpha = 0f;
    public float _fireTime = 1f;
    private float _fireTimeCount = 0f;
    public float _overTime = 1f;
    private float _overTimeCount = 0f;

    /// <summary>
    /// As a layer mask, 512 is 1 &lt;&lt; 9, so the raycast in updateFire only hits colliders on
    /// layer 9.
    /// </summary>
    private LayerMask mask = 512;

    private RaycastHit checkHit;
    public GameObject _laserStart;
    public GameObject _laserEnd;
    /// <summary>
    /// The activeSelf checks let these show and hide methods be called every frame without setting
    /// the same state again.
    /// </summary>
    public void startLaserStart()
    {
    	if(!_laserStart.activeSelf)
    	{
    		_laserStart.SetActive(true);
    	}
    }
    public void endLaserStart()
    {
    	if(_laserStart.activeSelf)
    	{
    		_laserStart.SetActive(false);
    	}
    }
    public void startLaserEnd()
    {
    	if(!_laserEnd.activeSelf)
    	{
    		_laserEnd.SetActive(true);
    	}
    }
    public void endLaserEnd()
    {
    	if(_laserEnd.activeSelf)
    	{
    		_laserEnd.SetActive(false);
    	}
    }

    public void setLaserEndPostion(Vector3 pos)
    {
    	_laserEnd.transform.position = pos;
    }

    public void setOverTime(float time){
        _overTime = time;
    }
    public void setFireTime(float fireTime){
        _fireTime = fireTime;
    }

    public void setWarningTime(float warningTime){
        _warningTime = warningTime;
    }
    public void setLaserSmallColor(Color color){
        _laserSmallColor = color;
    }
    public void setLaserBigColor(Color color){
        _laserBigColor = color;
    }
    public void setFadeSpeed(float fadeSpeed){
        _fadeSpeed = fadeSpeed;
    }
    public void setLaserMaxWidth(float laserWidth){
        _laserMaxWidth = laserWidth;
    }
    public void setLaserSmallWidth(float smallWidth){
        _laserSmallWidth = smallWidth;
    }
    public void setLaserWidthSpeed(float laserWidthSpeed){
        _laserWidthSpeed = laserWidthSpeed;
    }
    public void setWarningMaxWidth(float warningMaxWidth){
        _warningMaxWidth = warningMaxWidth;
    }
    public void setWarningWidthSpeed(float warningWidthSpeed){
        _warningWidthSpeed = warningWidthSpeed;
    }

    /// <summary>
    /// _state is assigned before the init method runs. OVER also hides the end marker, and FINISH
    /// only hides the start marker, because initOver has already cleared the collider.
    /// </summary>
    private void changeState(int state){
        _state = state;
        if(state == STATE_NORMAL){
            initNormal();
        }else if( _state == STATE_WARNING){
            initWarning();
        }else if (state == STATE_FIRE){
            initFire();
        }else if(state == STATE_OVER){
            endLaserEnd();
            initOver();
        }else if(state == STATE_FINISH){
            endLaserStart();
        }
    }

    /// <summary>
    /// Multiplying the new rotation on the left applies it in world space. For example, with an
    /// identity rotation and _angle 90, the result is -90° about z and direction becomes (1,0,0),
    /// pointing right.
    /// </summary>
    public override void beginTrachUpdate(){
        //this ways is get rotation the right way;
        Quaternion tempRotation = Quaternion.Euler(0,0,-_angle);
        tempRotation = tempRotation *transform.rotation;
        direction = tempRotation * Vector3.up;
        transform.rotation = tempRotation;

        // Values that are still zero are filled from the current speed and angle.
        if(_speedMax == 0f){
            _speedMax = _speed;
        }
        if(_angleMax == 0f){
            _angleMax = _angle;
        }

        changeState(STATE_WARNING);

    }

    /// <summary>
    /// Makes the three line objects children of _thisTransform, which base.startBase is expected to
    /// set. The renderers are fetched before initNormal because initNormal writes to all of them.
    /// </summary>
    protected override void startBase(){
    	base.startBase();
        _lineBoxCol2d = gameObject.GetComponent<BoxCollider2D>();

		_laserSmallObject.transform.parent = _thisTransform;
		_lineSmallRender = _laserSmallObject.GetComponent<LineRenderer>();

		_laserBigObject.transform.parent = _thisTransform;
		_lineBigRender = _laserBigObject.GetComponent<LineRenderer>();

		_warningLineObject.transform.parent = _thisTransform;
		_warningLineRender = _warningLineObject.GetComponent<LineRenderer>();

		initNormal();
    }


    /// <summary>
    /// Collapses the collider and every line to zero width at the current position, and hides both
    /// markers.
    /// </summary>
    private void initNormal(){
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

    private void initWarning(){
        startLaserStart();
    	_beginTintAlpha = 0f;
        _warningWidth = 0;
        _warningAlpha = 0f;
        _warningTimeCount = 0f;

    }

    /// <summary>
    /// The timer is checked first, so the frame that reaches _warningTime switches to firing
    /// without drawing the warning line.
    /// </summary>
    private void updateWarning(){
        startLaserStart();
        _warningTimeCount += Time.deltaTime;
        if(_warningTimeCount >= _warningTime){
            changeState(STATE_FIRE);
            return;
        }
        // Growth is per frame. With the default speed of 0.1 and maximum of 10, the line reaches
        // full width after 100 frames.
        _warningWidth += _warningWidthSpeed;
        if(_warningWidth>_warningMaxWidth){
            _warningWidth = _warningMaxWidth;
        }
    	_warningLineRender.SetPosition(0,_thisTransform.position);
    	_warningLineRender.SetPosition(1,_thisTransform.position+direction*SCREEN_WIDTH);
    	_warningLineRender.SetWidth(_warningWidth,_warningWidth);

        // Alpha rises 0.2 per second. Over the default 2-second warning it reaches at most 0.4,
        // never the clamp of 1.
        _warningAlpha += _warningAlphaSpeed * Time.deltaTime;
        if(_warningAlpha>1){
            _warningAlpha = 1f;
        }
        Color color = new Color(1,0,0,_warningAlpha);
        _warningLineRender.SetColors(color,color);

    }

    /// <summary>
    /// _beginTintAlpha is not reset here, so the fire fade-in continues from the value that
    /// initWarning set to 0.
    /// </summary>
    private void initFire(){
        _laserWidth = 0;

        _laserSmallWidthCount = 0;

        
        _fireTimeCount = 0;

        _fireDistance = 0f;
        _fireDistanceSpeed = 0f;

        startLaserStart();
        startLaserEnd();
    }

    private float _fireDistanceSpeed = 0f;
    /// <summary>
    /// Added to the speed once per frame, not per second.
    /// </summary>
    private float _fireAccelerated = 400f;
    private float _fireDistance = 0f;

    /// <summary>
    /// The ray is cast at full SCREEN_WIDTH every frame, whatever the beam's current extension.
    /// </summary>
    private void updateFire(){
        Vector2 start = new Vector2(_thisTransform.position.x, _thisTransform.position.y);
        RaycastHit2D checkHit = Physics2D.Raycast(start,
            new Vector2(direction.x , direction.y), SCREEN_WIDTH,mask.value);

        float targetDistance = SCREEN_WIDTH;
        // At 60 fps the speed is 400 and then 800 on successive frames, so the distance goes to
        // about 6.7 and then 20, growing until it is capped at 1080.
        _fireDistanceSpeed += _fireAccelerated;
        _fireDistance += _fireDistanceSpeed * Time.deltaTime;
        if(_fireDistance > SCREEN_WIDTH){
            _fireDistance = SCREEN_WIDTH;
        }
        Vector3 lastPostion = _thisTransform.position + direction * _fireDistance;


        // A hit replaces the extension: the beam jumps to the hit point, and _fireDistance becomes
        // the hit distance plus 2, so the collider reaches 2 units past the point.
        if(checkHit)
        {
            targetDistance = Vector2.Distance(start, checkHit.point);
            lastPostion = checkHit.point;
            _fireDistance = targetDistance +2;
            startLaserEnd();
            setLaserEndPostion(lastPostion);
        }
        else
        {
            endLaserEnd();
        }


        _lineBigRender.SetPosition(0, _thisTransform.position);
        _lineBigRender.SetPosition(1, lastPostion);
        // Width is applied before it is incremented, so the first firing frame draws zero width.
        _lineBigRender.SetWidth(_laserWidth, _laserWidth);
        _laserWidth += _laserWidthSpeed;
        if(_laserWidth > _laserMaxWidth){
            _laserWidth = _laserMaxWidth;
        }
        _lineSmallRender.SetPosition(0,_thisTransform.position);
        _lineSmallRender.SetPosition(1,lastPostion);
        _lineSmallRender.SetWidth(_laserSmallWidthCount, _laserSmallWidthCount);
        _laserSmallWidthCount += _laserWidthSpeed;

        if(_laserSmallWidthCount >= _laserSmallWidth){
            _laserSmallWidthCount = _laserSmallWidth;
        }
        // The collider is in local space, with its height along the local up axis, which is
        // direction. Centering it at half the length makes it span from the object's origin to the
        // beam tip, for example height 300 with center y 150.
        _lineBoxCol2d.size = new Vector2(_laserWidth, _fireDistance);
        _lineBoxCol2d.center = new Vector2(0,_fireDistance/2);
        
        //渐变亮起
        _beginTintAlpha += _fadeSpeed * Time.deltaTime;
        if(_beginTintAlpha > 1){
            _beginTintAlpha = 1;
        }
        // Stored so updateOver can fade out from the alpha that firing reached.
        lastAlpha = _beginTintAlpha;
        Color redColor = new Color(_laserSmallColor.r,_laserSmallColor.g,_laserSmallColor.b ,lastAlpha);
        _lineBigRender.SetColors( redColor,redColor);

        Color yellowColor = new Color(_laserBigColor.r,_laserBigColor.g,_laserBigColor.b ,lastAlpha);
        _lineSmallRender.SetColors( yellowColor,yellowColor);

        // The warning line fades at the same per-second rate it rose, so from 0.4 it takes 2
        // seconds. Once alpha reaches 0 this block stops updating it.
        if(_warningAlpha != 0){
            _warningLineRender.SetPosition(0,_thisTransform.position);
    	    _warningLineRender.SetPosition(1,_thisTransform.position+direction*SCREEN_WIDTH);

            _warningAlpha -= _warningAlphaSpeed * Time.deltaTime;
            if(_warningAlpha < 0){
                _warningAlpha = 0;
            }
            Color color = new Color(1,0,0,_warningAlpha);
            _warningLineRender.SetColors(color,color);
        }
        


        // The timer is checked after drawing, so the last firing frame is still rendered before
        // the state changes.
        _fireTimeCount += Time.deltaTime;
        if(_fireTimeCount >= _fireTime){
            changeState(STATE_OVER);
            return;
        }
    }

    private void initOver(){
        _overTimeCount = 0;
        endLaserEnd();
    }


    private float lastAlpha;
    /// <summary>
    /// The beam is drawn at full length, whatever was hit, while the collider stays zero so nothing
    /// is struck.
    /// </summary>
    private void updateOver(){
        Vector3 lastPostion = _thisTransform.position + direction * SCREEN_WIDTH;
        _lineBigRender.SetPosition(0, _thisTransform.position);
        _lineSmallRender.SetPosition(0,_thisTransform.position);

        _lineBigRender.SetPosition(1, lastPostion);
        _lineSmallRender.SetPosition(1, lastPostion);




        _lineBoxCol2d.size = new Vector2(0, 0);
        _lineBoxCol2d.center = new Vector2(0,0);
        // Alpha falls by _overTime per second. With _overTime 1, alpha goes from 1 to 0 in exactly
        // the 1-second phase. With _overTime 2 it reaches 0 at 0.5 seconds, though the phase still
        // lasts 2 seconds.
        lastAlpha -= _overTime * Time.deltaTime;
        if(lastAlpha < 0){
            lastAlpha = 0;
        }


        
        _overTimeCount += Time.deltaTime;
        if(_overTimeCount >= _overTime){
            // Alpha is forced to zero on the final frame so the colors written below leave both
            // lines invisible at FINISH.
            lastAlpha = 0;
            changeState(STATE_FINISH);
        }
        Color redColor = new Color(_laserSmallColor.r,_laserSmallColor.g,_laserSmallColor.b ,lastAlpha);
        _lineBigRender.SetColors( redColor,redColor);

        Color yellowColor = new Color(_laserBigColor.r,_laserBigColor.g,_laserBigColor.b ,lastAlpha);
        _lineSmallRender.SetColors( yellowColor,yellowColor);
    }

    public bool isFinshOver(){
        if(_state == STATE_FINISH){
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// The NORMAL and FINISH states do nothing here.
    /// </summary>
    protected override void trackUpdate(){
    	 if (_state == STATE_WARNING)
            updateWarning();
        else if (_state == STATE_FIRE)
            updateFire();
        else if (_state == STATE_OVER)
            updateOver();
    }



    /// <summary>
    /// These empty overrides keep the base class's collision and destroy handling from running for
    /// this laser, because no base call is made.
    /// </summary>
    protected override void checkCol(){

    }
 

    protected override void DestroyChecker(){

    }
    protected virtual void DestroyObj(){
       
    }
}
