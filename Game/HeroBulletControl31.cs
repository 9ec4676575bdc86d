/*
 * Moves a hero bullet that weaves before flying straight. beganMove runs a three-stage swing of
 * its heading at a fixed 1000 units per second, then switches to straight flight that speeds up
 * every frame. The swing is set up in Start, and removal destroys the GameObject rather than
 * recycling it. A repeating timer removes the bullet once it is outside the camera, but only after
 * the swing is over. Hitting an enemy, a destroyable enemy bullet or a collider named lockObj
 * removes it at once.
 */
using System;
using UnityEngine;

public class HeroBulletControl31 : HeroBulletControlBase {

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
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void initObjData()
    {
        // Left bullets start the swing at -180 degrees and right ones at 180; every later stage
        // mirrors these signs.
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
            // Removal waits for isNormalMove, so a bullet whose wide swing carries it outside the
            // view is not removed before it flies straight.
            if (isOut && isNormalMove)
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
        // Once straight flight begins the method returns here, so the heading stays at the 0
        // written on the frame the swing ended; speedAdd grows by 50 per frame, reaching 1500
        // after 10 frames.
        if (isNormalMove)
        {
            speedAdd += 50;
            m_transform.Translate(0f, speedAdd * Time.deltaTime, 0f);
            return;
        }

        float wardValue =1000;
        // At the target frame rate this step is cutNum degrees per frame, while the later stages
        // use fixed 9 and 6 degrees per frame.
        float angle = cutNum * Application.targetFrameRate * Time.deltaTime;
        if (isLeft)
        {
            // For a left bullet the stages are: rise from -180 until 80, fall by 9 per frame until
            // -60, then rise by 6 per frame until 0, where isNormalMove is set. With cutNum 20 at
            // 60 frames per second the first stage takes 13 frames, the second 16 frames (80 down
            // to -64) and the third 11 frames (-64 up to 2, clamped to 0).
            if (isStartMove)
            {
                if (isBack)
                {
                    beginMoveIndex -= (9 * Application.targetFrameRate * Time.deltaTime);
                    if (beginMoveIndex <= -60)
                    {
                        isBack = false;
                    }
                    m_transform.Translate(0f, wardValue * Time.deltaTime, 0f);
                }
                else {
                    beginMoveIndex += (6 * Application.targetFrameRate * Time.deltaTime);
                    if (beginMoveIndex >= 0)
                    {
                        isBack = true;
                        beginMoveIndex = 0;
                        isNormalMove = true;
                    }
                    m_transform.Translate(0f, wardValue * Time.deltaTime, 0f);
                }
            }
            else {
                // isBack is set together with isStartMove so the next stage begins by turning back
                // the other way.
                beginMoveIndex += (angle);
                if (beginMoveIndex >= 80)
                {
                    isStartMove = true;
                    isBack = true;

                }
                m_transform.Translate(0f, wardValue * Time.deltaTime, 0f);

            }
        }
        else {

            // The right side mirrors the left: 180 down to -80, up by 9 per frame to 60, then down
            // by 6 per frame to 0.
            if (isStartMove)
            {
                if (isBack)
                {
                    beginMoveIndex += (9 * Application.targetFrameRate * Time.deltaTime);
                    if (beginMoveIndex >= 60)
                    {
                        isBack = false;
                    }
                    m_transform.Translate(0f, wardValue * Time.deltaTime, 0f);
                }
                else {
                    beginMoveIndex -= (6 * Application.targetFrameRate * Time.deltaTime);
                    if (beginMoveIndex <= 0)
                    {
                        isBack = true;
                        beginMoveIndex = 0;
                        isNormalMove = true;
                    }
                    m_transform.Translate(0f, wardValue * Time.deltaTime, 0f);
                }
            }
            else {
                beginMoveIndex -= (angle);
                if (beginMoveIndex <= -80)
                {
                    isStartMove = true;
                    isBack = true;
                }
                m_transform.Translate(0f, wardValue * Time.deltaTime, 0f);
            }
        }
        // Because the heading is written after the index update, the clamped 0 of the final stage
        // takes effect on that same frame.
        m_transform.localEulerAngles = new Vector3(0f, 0f, beginMoveIndex);

    }

    void DestroyObj()
    {
        // The GameObject is destroyed instead of being handed to the pool.
        Destroy(gameObject);
    }

    /// <summary>
    /// Contact with an enemy, with a destroyable enemy bullet (destroyed as well) or with an object
    /// named lockObj removes this bullet.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag(enemyTagName))
        {
            DestroyObj();
        }
        if (other.CompareTag(enemyBulletCanDestroy))
        {
            Destroy(other.gameObject);
            DestroyObj();
        }
        if (other.name.CompareTo("lockObj") == 0)
        {
            DestroyObj();
        }
    }
}
