/*
 * Moves a homing hero bullet in two phases. While beganMoveOver is false, beganMove sweeps its
 * heading at a fixed speed: a left bullet goes from -180 up to 40 and back to 0 degrees, and a
 * right one mirrors this. Afterwards normalMove accelerates it forward and turns it each frame to
 * face its target, if one is locked. The target is the nearest active on-screen enemy, chosen in
 * initObjData on Start and on every OnEnable, so a reused pooled bullet picks again. Removal
 * returns the bullet to the pool, either on a collision or through an out-of-camera check that is
 * allowed only after the sweep and a further 0.4 seconds.
 */
using System;
using UnityEngine;

public class HeroBulletControl3 : HeroBulletControlBase {

    private float angelSpeed;
    private GameObject targetObj;

    bool isBack;

    private bool beganMoveOver;

    private float speedAdd;

    private bool isStartCheckDestroy;

    private bool isFireCreate;

    private bool isChangeAngel = true;

    private float beginMoveIndex = 180;

    private Transform m_transform;

    private float targeAngle;

    private bool isLockedTarget;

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
        // DestroyChecker runs from this timer every 0.3 seconds after a one second delay rather
        // than every frame, and it also skips odd frames, so a given call may do nothing.
        InvokeRepeating("DestroyChecker", 1f, 0.3f);
        initData();
        initObjData();

        speedAdd = 1500;
        isStartCheckDestroy = false;
        isFireCreate = true;
    }

    void OnEnable()
    {
        initObjData();

    }

    void OnDisable()
    {

    }

    void initObjData()
    {
        // Outside the playing and ui states the sweep start, target and speed are left as they
        // were.
        if (StateManger.getInstance().GameState != eGame_World_State.playing && StateManger.getInstance().GameState != eGame_World_State.ui)
        {
            return;
        }
        // isLeft comes from the base class and mirrors the whole sweep: left bullets start at -180
        // degrees, right ones at 180.
        if (isLeft)
        {
            beginMoveIndex = -180;
        }
        else {
            beginMoveIndex = 180;
        }
        beganMoveOver = false;
        isBack = false;
        if (targetObj != null)
        {
            isLockedTarget = CheckTarget(targetObj);
        }
        else {
            isLockedTarget = false;
        }
        // The nearest enemy replaces any target kept from an earlier use.
        targetObj = getTargetMinDistance();
        if (targetObj != null)
        {
            isLockedTarget = CheckTarget(targetObj);

        }
        else {
            isLockedTarget = false;
        }
        smoothTime = UnityEngine.Random.Range(0.5f, 1f);
        angelSpeed = 1f;
        delayTimeLock = 0.4f;
        speedAdd = 1500;
        isStartCheckDestroy = false;
    }

    GameObject getTargetMinDistance()
    {
        GameObject target = null;
        GameObject myPlane = null; ;

        if (GameUpdate.getInstance == null)
        {
            return null;
        }
        myPlane = gameObject;
        // The in-screen list is refreshed first so the search sees the current enemies; distances
        // are measured from the bullet itself.
        GameUpdate.getInstance.CheckInScreenEnemy();
        GameObject[] enemys = GameUpdate.getInstance.GetInScreenEnemy();
        int arrayLenth = enemys.Length;
        if (myPlane != null && arrayLenth > 0)
        {
            // The best distance starts at the first entry's distance, and later entries win ties
            // because of <=, so with two active enemies both 50 units away the second one is
            // returned.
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
            // All three flags must hold, so a bullet outside the view during its sweep or in its
            // first 0.4 seconds of straight flight is kept.
            if (isOut && beganMoveOver && isStartCheckDestroy)
            {

                DestroyObj();
            }
        }
    }
    void Update()
    {
        if (BJGameTools.getInstance().isPause())
        {
            TrailRenderer trailRender = GetComponent<TrailRenderer>();
            return;
        }
        if (beganMoveOver)
        {

            normalMove();
        }
        else {
            beganMove();
        }

    }

    private void beganMove()
    {
        // The heading is written before this frame's step, so it trails the index by one step; the
        // final clamp to 0 is not written here, and normalMove writes a heading only when turning
        // towards a target.
        m_transform.localEulerAngles = new Vector3(0f, 0f, beginMoveIndex);
        // Scaling by targetFrameRate makes the step about cutNum degrees per frame at the target
        // rate: with cutNum 10 at 60 frames per second, a left bullet goes from -180 to 40 in 22
        // frames and back to 0 in 4 more.
        float angle = cutNum * Application.targetFrameRate * Time.deltaTime;

        if (isLeft)
        {
            if (isBack)
            {
                beginMoveIndex -= (angle);
                if (beginMoveIndex <= 0)
                {
                    beginMoveIndex = 0;
                    beganMoveOver = true;
                }
                m_transform.Translate(0f, 1000 * Time.deltaTime, 0f);
            }
            else {
                beginMoveIndex += (angle);
                if (beginMoveIndex >= 40)
                {
                    isBack = true;
                }
                m_transform.Translate(0f, 1000 * Time.deltaTime, 0f);
            }
        }
        else {
            if (isBack)
            {
                beginMoveIndex += (angle);
                if (beginMoveIndex >= 0)
                {
                    beginMoveIndex = 0;
                    beganMoveOver = true;
                }
                m_transform.Translate(0f, 1000 * Time.deltaTime, 0f);
            }
            else {
                beginMoveIndex -= (angle);

                if (beginMoveIndex <= -40)
                {
                    isBack = true;
                }
                m_transform.Translate(0f, 1000 * Time.deltaTime, 0f);
            }
        }
    }

    private void normalMove()
    {
        // delayTimeLock counts seconds from the end of the sweep; after 0.4 seconds out-of-camera
        // removal is allowed.
        delayTimeLock -= Time.deltaTime;
        if (delayTimeLock <= 0)
        {
            isStartCheckDestroy = true;
        }

        // The lock is checked again every frame, and the heading follows the target only while it
        // is still active in the hierarchy.
        isLockedTarget = CheckTarget(targetObj);
        if (isLockedTarget && targetObj != null && targetObj.activeInHierarchy)
        {
            float angle = BJGameTools.getInstance().PointToAngle(transform.position, targetObj.transform.position);
            m_transform.localEulerAngles = new Vector3(0f, 0f, angle);
        }
        // speedAdd grows by 100 per frame rather than per second, so the speed rises faster at
        // higher frame rates: from 1500 it reaches 2500 after 10 frames.
        speedAdd += 100;
        if (StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
        {
            m_transform.Translate(0f, speedAdd * Time.deltaTime, 0f);
        }
    }

    void DestroyObj()
    {
        GameUpdate.gamePool.RecycleHeroBulletPoolObj(herobulletInf);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // An enemy hit, a destroyable enemy bullet (which is destroyed as well) or a collider
        // named lockObj each return the bullet to the pool.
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
