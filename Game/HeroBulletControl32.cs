/*
 * Moves a hero bullet that flies straight at 1000 units per second, turns once to a fixed side
 * angle, and then accelerates in that direction. changeDirIndex is a countdown used twice. Before
 * the turn it times when to turn; after the turn it is reset and times when out-of-camera removal
 * may begin. Start and OnEnable both reset that countdown. The repeating DestroyChecker removes
 * the bullet by destroying its GameObject.
 */
using UnityEngine;

public class HeroBulletControl32 : HeroBulletControlBase {

    private float angelSpeed;
    private GameObject targetObj;
    private bool isStartMove;
    private bool beganMoveOver;
    private float speedAdd;
    private bool isStartCheckDestroy;
    private bool isFireCreate;
    private bool isChangeAngel = true;
    private float beginMoveIndex = 180;
    private Transform m_transform;
    private float targeAngle;
    private bool isLockedTarget;
    private bool isBack;
    private bool isNormalMove;
    private float delayTimeLock = 0.4f;
    public float smoothTime = 10;
    private float
    yVelocity = 30.0f;
    private bool isCheckerDestroy;
    public float changeDirTime = 1f;
    private float changeDirIndex;
    void Awake()
    {
        m_transform = transform;
    }

    void Start()
    {
        initData();
        // DestroyChecker is polled every 0.3 seconds after one second and acts only on even
        // frames.
        InvokeRepeating("DestroyChecker", 1f, 0.3f);

        speedAdd = 1000;
        isStartCheckDestroy = false;
        isFireCreate = true;
        initObjData();
        changeDirIndex = changeDirTime;
        isCheckerDestroy = false;
    }

    void OnEnable()
    {
        changeDirIndex = changeDirTime;
        isCheckerDestroy = false;
    }

    void OnDisable()
    {

    }

    void initObjData()
    {
        if (isLeft)
        {
            beginMoveIndex = -180;
        }
        else {
            beginMoveIndex = 180;
        }
        beganMoveOver = false;

        isStartMove = false;

        isNormalMove = false;
    }

    bool CheckTarget(GameObject obj)
    {
        if (targetObj != null)
        {

            isLockedTarget = true;
        }
        else {
            isLockedTarget = false;
        }
        return isLockedTarget;
    }

    GameObject getTargetMinDistance()
    {
        GameObject target = null;
        GameObject[] clientPlane = GameObject.FindGameObjectsWithTag("hero");
        GameObject myPlane = null; ;
        for (int i = 0; i < clientPlane.Length; i++)
        {
            if (ownerType == Buttle_Owner_Type.HERO_ONE)
            {
                if (clientPlane[i].GetComponent<HeroControlBase>().GetHeroType() == eHeroType.playerOne)
                {
                    myPlane = clientPlane[i];
                }
            }
            else if (ownerType == Buttle_Owner_Type.HERO_TWO)
            {
                if (clientPlane[i].GetComponent<HeroControlBase>().GetHeroType() == eHeroType.playerTwo)
                {
                    myPlane = clientPlane[i];
                }
            }
        }

        if (myPlane == null)
        {
            return null;
        }
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
        int arrayLenth = enemys.Length;
        if (myPlane != null && arrayLenth > 0)
        {
            float dis = Vector3.Distance(myPlane.transform.position, enemys[0].transform.position);
            for (int j = 0; j < arrayLenth; j++)
            {
                float dis2 = Vector3.Distance(myPlane.transform.position, enemys[j].transform.position);
                if (enemys[j].activeSelf && dis2 <= dis)
                {
                    enemys[j].SetActive(true);
                    dis = dis2;
                    target = enemys[j];
                }
            }
            return target;
        }
        return null;
    }

    void DestroyChecker()
    {
        if (Time.frameCount % 2 == 0)
        {
            bool isOut = GameTools.getInstance().checkOutCamera(Camera.main, gameObject);
            // Both the turn and the second countdown must be finished before a bullet outside the
            // view is destroyed.
            if (isOut && isNormalMove && isCheckerDestroy)
            {

                DestroyObj();
            }
        }
    }
    void Update()
    {
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }

        beganMove();
    }

    private void beganMove()
    {
        // After the turn, speedAdd grows by 50 per frame and the countdown drops by a fixed 0.1
        // per frame, so with changeDirTime 1 removal is allowed after about ten frames whatever
        // the frame rate.
        if (isNormalMove)
        {
            speedAdd += 50;
            m_transform.Translate(0f, speedAdd * Time.deltaTime, 0f);
            changeDirIndex -= 0.1f;
            if (changeDirIndex < 0)
            {
                isCheckerDestroy = true;
            }
        }
        else {
            m_transform.Translate(0f, 1000 * Time.deltaTime, 0f);
            // Before the turn the countdown is scaled to drop 0.1 per frame at the target frame
            // rate: with changeDirTime 1 at 60 frames per second the bullet turns after about 10
            // frames, roughly a sixth of a second.
            changeDirIndex -= 0.1f * Application.targetFrameRate * Time.deltaTime;
            if (changeDirIndex < 0)
            {
                // Resetting the countdown here lets it time the removal delay after the turn.
                changeDirIndex = changeDirTime;
                // changeAngle comes from the base class; left bullets turn to -changeAngle degrees
                // and right ones to +changeAngle.
                if (isLeft)
                {
                    m_transform.localEulerAngles = new Vector3(0f, 0f, -changeAngle);
                }
                else {
                    m_transform.localEulerAngles = new Vector3(0f, 0f, changeAngle);
                }
                isNormalMove = true;
            }
        }
    }

    void DestroyObj()
    {
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only destroyable enemy bullets remove this bullet here, and they are destroyed as well;
        // contact with an enemy-tagged collider leaves it flying.
        if (other.CompareTag(enemyTagName))
        {
        }
        if (other.CompareTag(enemyBulletCanDestroy))
        {
            Destroy(other.gameObject);
            DestroyObj();
        }
    }
}
