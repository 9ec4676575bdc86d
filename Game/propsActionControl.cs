/*
 * Drives a pooled pickup through one of three per-frame modes: bouncing around inside the screen,
 * a timed fly-out followed by a pull toward the nearest player, or standing still. Spawners take
 * the object from GameUpdate.gamePool and then set isFreeMoveDown, freeSpeed and the rotation.
 * OnEnable and ReSetData give each reuse a fresh random speed, direction and counters. Pause,
 * Resume and Stop notifications freeze or restart both the movement and the Spine animation. The
 * object goes back to the pool when it touches a hero-tagged collider, or through DestroyObj once
 * it has left the camera view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class propsActionControl : MonoBehaviour
{
    public static string PROP_MONEY_GOLD = "prop_money_gold(Clone)";
    public static string PROP_MONEY_NORMAL = "prop_money_normal(Clone)";
    public bool isMove = true;
    public float speed = 5f;
    public int moneyAddNum = 1;
    //道具靠近人物移动的距离
    public float autoDistance = 300f;
    //道具靠近人物移动的速度
    private float moneyMoveSpeed = 300f;
    //道具靠近人物移动的速度添加的数量
    private float moneySpeedAddNum = 100f;
    //道具屏幕内停留时间
    public float screenDelayTime = 20f;
    //护盾道具的持续时间
    public float shieldDelayTime = 10f;
    /// <summary>
    /// Number of edge bounces allowed before Update stops keeping the pickup on screen and starts
    /// trying to recycle it.
    /// </summary>
    public int colliderNumMax = 15;

    //自动换图是否开启
    private bool isAutoChange = true;
    //自动换图间隔
    private float changeDelayTime = 4f;


    /// <summary>
    /// Selects the fly-out-then-attract mode, but Update checks it only when isMove is false.
    /// </summary>
    public bool isFreeMoveDown;
    //自由下落的速度
    public float freeSpeed = 50f;
    //自由下落持续的时间
    public float freeDelayTime = 5f;
    /// <summary>
    /// Seconds spent in free-fall mode, compared against freeDelayTime.
    /// </summary>
    private float freeTimeIndex;
    //用来缓动物品 
    private Transform m_transform;
    public SkeletonAnimation skeletonAnimation;
    private string onePropName = "prop03_03";
    private string twoPropName = "prop03_01";
    private string threePropName = "prop03_02";
    private string currentActionName = string.Empty;

    /// <summary>
    /// Each is either 1 or -1 and multiplies the speed on its axis in Update.
    /// </summary>
    private int directionX = 1;
    private int directionY = 1;
    /// <summary>
    /// Largest distance to a player at which moveToPlayer starts pulling; ReSetData sets it back to
    /// autoDistance.
    /// </summary>
    private float checkDistance;
    /// <summary>
    /// Extra pull speed that grows by moneySpeedAddNum on every frame the pickup is being pulled,
    /// so the pull speeds up.
    /// </summary>
    private float moveMoneyAddSpeed;
    private float screenDelayTimeIndex;
    /// <summary>
    /// Random offset added to speed for each spawn.
    /// </summary>
    private int speedAdd;
    private bool isPause;
    /// <summary>
    /// Edge hits counted by revisetAngleToSceneCollision, compared against colliderNumMax.
    /// </summary>
    private int colliderNumIndex;

	public bool isWingPlane;
    /// <summary>
    /// Countdown in seconds to the next wing-plane animation change.
    /// </summary>
    private float changeIndex;


	public ePropWingPlaneType currentPropWingPlaneType;
    private int randNum;
    /// <summary>
    /// Overrides the pull range for the current spawn only; ReSetData replaces it with
    /// autoDistance.
    /// </summary>
    public void setCheckDistance(float distance){
        checkDistance=distance;
    }
    /// <summary>
    /// Registers with the NotificationCenter for Pause, Resume and Stop, whose names match the
    /// three handlers below.
    /// </summary>
    void Awake()
    {
        m_transform = transform;
        NotificationCenter.getInstance().AddObserver(this, "Pause");
        NotificationCenter.getInstance().AddObserver(this, "Resume");
        NotificationCenter.getInstance().AddObserver(this, "Stop");
    }
    private float smoothTime=10;
    private float yVelocity=30;

    /// <summary>
    /// Start sets some of the same fields as ReSetData and then calls it, so the direction,
    /// animation and counters that last are the ones ReSetData picks.
    /// </summary>
    void Start()
    {
        isPause = false;
        directionX = 1;
        directionY = -1;
		if (isWingPlane) {
			isAutoChange = true;
			int index = Random.Range (0, 3);
			switch (index) {
			case 0:
				skeletonAnimation.state.SetAnimation (0, onePropName, true);
				currentActionName = onePropName;
				break;
			case 1:
				skeletonAnimation.state.SetAnimation (0, twoPropName, true);
				currentActionName = twoPropName;
				break;
			case 2:
				skeletonAnimation.state.SetAnimation (0, threePropName, true);
				currentActionName = threePropName;
				break;
			}
		}
		
        screenDelayTimeIndex = screenDelayTime;
        moveMoneyAddSpeed = 0;
        checkDistance = autoDistance;
        colliderNumIndex = 0;
        changeIndex = changeDelayTime;

        ReSetData();
	}

    /// <summary>
    /// Each spawn from the pool starts from fresh data, however the pickup last left the screen.
    /// </summary>
    void OnEnable()
    {
        ReSetData();
        isPause = false;
        if(skeletonAnimation){
        	skeletonAnimation.timeScale = 1f;
        }
    }

    /// <summary>
    /// Restores per-spawn state. It is called from Start, from OnEnable and from DestroyObj just
    /// before the object is recycled.
    /// </summary>
    public void ReSetData()
    {
        // Gives -20..19. With speed 5 the net speed is -15..24; Update moves by its size, so the
        // pickup always goes the way its direction says.
        speedAdd = Random.Range(-20, 20);
        //随机获取
		if(Random.Range(1,10)>5){
			// Random.Range(1,10) returns 1..9, so 6..9 (4 chances in 9) sends the pickup
			// down-right and 1..5 sends it up-left.
			directionX = 1;
			directionY = -1;
        }else{
			directionX = -1;
			directionY = 1;
        }
		// A wing plane starts on one of three animations chosen by Random.Range(0,3), and the
		// matching type is recorded; this is skipped when no SkeletonAnimation is assigned.
		if (isWingPlane) {
			isAutoChange = true;
			int index = Random.Range (0, 3);
            if (skeletonAnimation)
            {
                switch (index)
            {
                case 0:
                    skeletonAnimation.state.SetAnimation(0, onePropName, true);
                    currentActionName = onePropName;
                    currentPropWingPlaneType = ePropWingPlaneType.one;
                    break;
                case 1:
                    skeletonAnimation.state.SetAnimation(0, twoPropName, true);
                    currentActionName = twoPropName;
                    currentPropWingPlaneType = ePropWingPlaneType.two;
                    break;
                case 2:
                    skeletonAnimation.state.SetAnimation(0, threePropName, true);
                    currentActionName = threePropName;
                    currentPropWingPlaneType = ePropWingPlaneType.three;
                    break;
            }
            }
           
        }
        
        screenDelayTimeIndex = screenDelayTime;
        moveMoneyAddSpeed = 0;
        checkDistance = autoDistance;
        colliderNumIndex = 0;
        changeIndex = changeDelayTime;
        freeTimeIndex = 0;
        isPause = false;
		if(skeletonAnimation){
        	skeletonAnimation.timeScale = 1f;
		}
    }
    /// <summary>
    /// Stops Update's movement and freezes the animation by setting timeScale to 0.
    /// </summary>
    void Pause(Notification note)
    {
        isPause = true;
        if (skeletonAnimation)
        {
            skeletonAnimation.timeScale = 0f;
        }
    }
    void Resume(Notification note)
    {
        isPause = false;
        if (skeletonAnimation)
        {
            skeletonAnimation.timeScale = 1f;
        }
    }

    /// <summary>
    /// Has the same effect as Pause; only Resume or a new enable clears it.
    /// </summary>
    void Stop(Notification note)
    {
        isPause = true;
        if (skeletonAnimation)
        {
            skeletonAnimation.timeScale = 0f;
        }
    }

    /// <summary>
    /// While paused nothing happens, including the wing-plane change timer.
    /// </summary>
    void Update()
    {

        if (isPause)
        {
            return;
        }
        if (isMove)
        {
            //开启地图边界检测
            if (colliderNumIndex < colliderNumMax)
            {
                    // Until colliderNumMax edge hits are counted, the pickup turns back at the
                    // screen edges. After that it flies on, and DestroyObj recycles it once it is
                    // off camera.
                    revisetAngleToSceneCollision(m_transform);
            }
            else
            {
                DestroyObj();
            }
            
            // Both axes move by the same amount, so the pickup always travels diagonally at 45°.
            // For example, with speedAdd -12 it moves |5-12| = 7 units per second on each axis.
            m_transform.localPosition += new Vector3(directionX * Mathf.Abs(speed+ speedAdd)* Time.deltaTime, directionY * Mathf.Abs(speed+ speedAdd) * Time.deltaTime, 0);
        }
        else if (isFreeMoveDown)
        {
            freeTimeIndex += Time.deltaTime;
            if (freeTimeIndex >= freeDelayTime)
            {
                // Once the delay has passed, each frame pulls toward a player, also moves down at
                // 500 units per second, and tries to recycle the pickup if it is off camera.
                moveToPlayer();
                m_transform.localPosition += new Vector3(0, -500 * Time.deltaTime, 0);
                DestroyObj();
            }
            else
            {
                // Translate works in local space, so the z rotation set by the spawner decides the
                // direction. At 90°, for example, local up points along world -x.
                m_transform.Translate(0, freeSpeed * Time.deltaTime, 0);
            }
        }
        else
        {
            //不移动
        }
		// The wing-plane timer runs in every movement mode.
		if (isWingPlane && isAutoChange) {
			AutoChange ();
		}
	}
	/// <summary>
	/// 到移动范围后，立即向通用器方向移动
	/// </summary>
	private void moveToPlayer(){
        // With both players present, the pickup heads for the nearer one, and a tie goes to player
        // two. It moves only while that distance is under checkDistance. Each frame it steps (300
        // + acc) × deltaTime, where acc grows by 100 per frame; on the third pulling frame at 60
        // fps the step is 600/60 = 10 units.
        GameObject go1 = BJGameTools.getInstance().getPlayerOne();
        GameObject go2 = BJGameTools.getInstance().getPlayerTwo();
        if (go1 != null && go2 != null)
        {
            float dis_Num1 = Mathf.Abs(Vector3.Distance(m_transform.position, go1.transform.position));
            float dis_Num2 = Mathf.Abs(Vector3.Distance(m_transform.position, go2.transform.position));
            if (dis_Num1 < dis_Num2)
            {
                if (dis_Num1 < checkDistance)
                {
                    moveMoneyAddSpeed += moneySpeedAddNum;
                    float step1 = (moneyMoveSpeed + moveMoneyAddSpeed) * Time.deltaTime;
                    m_transform.position = Vector3.MoveTowards(m_transform.position, go1.transform.position, step1);
                }
            }
            else
            {
                if (dis_Num2 < checkDistance)
                {
                    moveMoneyAddSpeed += moneySpeedAddNum;
                    float step1 = (moneyMoveSpeed + moveMoneyAddSpeed) * Time.deltaTime;
                    m_transform.position = Vector3.MoveTowards(m_transform.position, go2.transform.position, step1);
                }
            }
        }
        else if (go1 != null && go2 == null)
        {
            float dis_Num1 = Mathf.Abs(Vector3.Distance(m_transform.position, go1.transform.position));
            if (dis_Num1 < checkDistance)
            {
                moveMoneyAddSpeed += moneySpeedAddNum;
                float step1 = (moneyMoveSpeed + moveMoneyAddSpeed) * Time.deltaTime;
                m_transform.position = Vector3.MoveTowards(m_transform.position, go1.transform.position, step1);
            }
        }
        else if (go1 == null && go2 != null)
        {
           
            float dis_Num2 = Mathf.Abs(Vector3.Distance(m_transform.position, go2.transform.position));
            if (dis_Num2 < checkDistance)
            {
                moveMoneyAddSpeed += moneySpeedAddNum;
                float step1 = (moneyMoveSpeed + moveMoneyAddSpeed) * Time.deltaTime;
                m_transform.position = Vector3.MoveTowards(m_transform.position, go2.transform.position, step1);
            }
        }
        
	}


    /// <summary>
    /// Runs the off-camera check only on even frame counts. It recycles the pickup only when
    /// checkOutCamera reports it outside Camera.main, and resets the data first.
    /// </summary>
    private void DestroyObj()
    {
        if (Time.frameCount % 2 == 0)
        {
            if (GameTools.getInstance().checkOutCamera(Camera.main, gameObject))
            {
                ReSetData();
                GameUpdate.gamePool.RecyclePoolObj(gameObject);
            }
        }
    }

    /// <summary>
    /// 自动切换机翼
    /// </summary>
    private void AutoChange(){
		// After each 4 s countdown it resets the timer and moves to the next wing type.
		changeIndex -= Time.deltaTime;
		if (changeIndex <= 0) {
			changeIndex = changeDelayTime;
			ChangePropWingPlane();
		}
	}

    /// <summary>
    /// 切换机翼
    /// </summary>
    private void ChangePropWingPlane(){
        // Cycles one → two → three → one by comparing the playing animation name; a name that
        // matches none of the three leaves everything unchanged.
        if (skeletonAnimation.animationName.Equals(onePropName))
        {
            skeletonAnimation.state.SetAnimation(0, twoPropName, true);
            currentPropWingPlaneType = ePropWingPlaneType.two;
            
        }
        else if (skeletonAnimation.animationName.Equals(twoPropName))
        {
            skeletonAnimation.state.SetAnimation(0, threePropName, true);
            currentPropWingPlaneType = ePropWingPlaneType.three;
            
        }
        else if (skeletonAnimation.animationName.Equals(threePropName))
        {
            skeletonAnimation.state.SetAnimation(0, onePropName, true);
            currentPropWingPlaneType = ePropWingPlaneType.one;
           
        }
        
	}

    private void updateColliderNum()
    {
        colliderNumIndex++;
    }

    private Vector3 curSceenPos;
    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <param name="_transform"></param>
    public void revisetAngleToSceneCollision(Transform _transform)
    {
        // Uses a 20-pixel margin on each screen edge. Only the first matching edge is handled per
        // call (x before y), so a corner takes two frames. The direction is set rather than
        // flipped, so every frame spent inside a margin adds another hit to the count.
        curSceenPos = Camera.main.WorldToScreenPoint(_transform.position);
        if (curSceenPos.x < 20)
        {
            directionX = 1;
            updateColliderNum();
        }
        else if (curSceenPos.x > (Camera.main.pixelWidth - 20))
        {
            directionX = -1;
            updateColliderNum();
        }
        else if (curSceenPos.y < 20)
        {
            directionY = 1;
            updateColliderNum();
        }
        else if (curSceenPos.y > (Camera.main.pixelHeight - 20))
        {
            directionY = -1;
            updateColliderNum();
        }
    }

    /// <summary>
    /// Tag that OnTriggerEnter2D compares against to detect touching a hero.
    /// </summary>
    private string heroTagName = "hero";
    /// <summary>
    /// 人物碰撞检测
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter2D(Collider2D other)
    {
        // Recycles at once on hero contact. Its data is reset when it is next enabled, not here.
        if (other.CompareTag(heroTagName))
        {
            GameUpdate.gamePool.RecyclePoolObj(gameObject);
        }
    }
}
