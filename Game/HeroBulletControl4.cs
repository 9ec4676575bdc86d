/*
 * Moves a rocket-style hero bullet. After each Start or OnEnable it slides sideways under its
 * parent for moveMax frames, then detaches and waits 0.2 seconds. It then flies forward at 700
 * units per second, turning each frame to face its target when isTrace is set. The target is the
 * nearest active on-screen enemy, and Update keeps searching every frame until one is locked. The
 * rocket returns to the pool through GameUpdate.gamePool after an enemy hit or, once launched,
 * when it leaves the camera.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HeroBulletControl4 : HeroBulletControlBase
{

    private const string WINGPLANEROCKET01 = "WingPlaneRocket01(Clone)";

    GameObject[] targetObjArray;
    private GameObject targetObj;
    private bool whehterShooted;
    private float distance;
    private float collisionDistance;
    private float timePassLock = 0.5f;
    public bool isTrace;
    private Transform m_transform;

    private bool isLockedTarget;

    private float targeAngle;
    private float moveIndex;
    private float freeDelayTime = 1f;
    public bool isBeganMoveOver;
    public float smoothTime = 10;
    private string lockObj = "lockObj";
    private float yVelocity = 0.0F;

    void Awake()
    {
        m_transform = transform;
    }

    void Start()
    {
        initData();
        // TraceInitData picks a target only for tracing rockets in the playing or ui state;
        // otherwise the earlier target state is kept.
        TraceInitData();
        moveIndex = 0;
        isBeganMoveOver = false;

        freeDelayTime = 0.2f;
    }
    void OnEnable()
    {
        TraceInitData();
        moveIndex = 0;
        isBeganMoveOver = false;

        freeDelayTime = 0.2f;
    }

    GameObject getTargetMinDistance()
    {
        GameObject target = null;
        GameObject myPlane = gameObject;

        if (GameUpdate.getInstance == null)
        {
            return null;
        }
        GameUpdate.getInstance.CheckInScreenEnemy();
        GameObject[] enemys = GameUpdate.getInstance.GetInScreenEnemy();
        int arrayLenth = enemys.Length;
        if (enemys == null || arrayLenth == 0)
        {
            return null;
        }
        // An inactive rocket never takes a target.
        if (!myPlane.activeSelf)
        {
            return null;
        }
        if (myPlane != null && arrayLenth > 0)
        {
            // Starting from float.MaxValue lets any active enemy become the first candidate; ties
            // go to the later entry because of <=.
            float dis = float.MaxValue;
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

    void TraceInitData()
    {
        if (isTrace)
        {
            if (StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
            {
                targetObj = getTargetMinDistance();
                if (targetObj != null)
                {
                    isLockedTarget = CheckTarget(targetObj);
                }
                else {
                    isLockedTarget = false;
                }
                moveIndex = 0;
                isBeganMoveOver = false;
            }
        }
    }

    void DestroyChecker()
    {

        if (UnityEngine.Time.frameCount % 2 == 0)
        {
            bool isOut = GameTools.getInstance().checkOutCamera(Camera.main, gameObject);
            if (isOut && isBeganMoveOver)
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

        if (StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
        {
            // After detaching, the rocket holds its position for 0.2 seconds before it flies
            // forward.
            if (isBeganMoveOver)
            {
                freeDelayTime -= Time.deltaTime;
                if (freeDelayTime <= 0)
                {
                    NormalMove();
                }
            }
            else {
                BeganMove();
            }
        }
        else if (StateManger.getInstance().GameState == eGame_World_State.win || StateManger.getInstance().GameState == eGame_World_State.lose)
        {
            NormalMove();
        }
        // Searching again every frame while unlocked lets a rocket fired with no enemy on screen
        // pick one up later; this runs in every unpaused game state.
        if (!isLockedTarget)
        {
            targetObj = getTargetMinDistance();
            if (targetObj != null)
            {
                isLockedTarget = CheckTarget(targetObj);
            }
            else {
                isLockedTarget = false;
            }
        }
    }

    private void BeganMove()
    {
        // moveIndex counts frames, so the launch lasts moveMax frames whatever the frame rate:
        // with moveMax 10 at 60 frames per second and rocketAddSpddeNum 0, the rocket slides about
        // 33 units.
        moveIndex++;
        if (moveIndex >= moveMax)
        {
            moveIndex = 0;
            // Detaching stops the rocket from following its parent once it flies on its own.
            m_transform.parent = null;
            isBeganMoveOver = true;
        }
        if (isLeft)
        {
            // The slide changes localPosition, so while parented it is measured in the parent's
            // space; left rockets move towards negative x.
            m_transform.localPosition += new Vector3((-200-rocketAddSpddeNum) * Time.deltaTime, 0, 0);
        }
        else {
            m_transform.localPosition += new Vector3((200+ rocketAddSpddeNum) * Time.deltaTime, 0, 0);
        }
    }

    private void NormalMove()
    {

        m_transform.Translate(0f, 700 * Time.deltaTime, 0f);
        timePassLock -= Time.deltaTime;
        TraceCheck();
        // The out-of-camera check runs only from here, so a rocket is never removed this way
        // during its launch or its delay.
        DestroyChecker();
    }

    void TraceCheck()
    {
        if (isTrace && isLockedTarget && targetObj != null && targetObj.activeInHierarchy)
        {
            float angle = BJGameTools.getInstance().PointToAngle(transform.position, targetObj.transform.position);
            m_transform.localEulerAngles = new Vector3(0f, 0f, angle);
        }
    }
    void DestroyObj()
    {
        GameUpdate.gamePool.RecycleHeroBulletPoolObj(herobulletInf);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The sound plays only for objects with this clone name, on contact with any collider,
        // before the tag checks.
        if (gameObject.name.Equals(WINGPLANEROCKET01))
        {
            AutoPlayManage.getInstance().playSmallItemOneBomb();
        }
        if (other.CompareTag(enemyTagName))
        {
            DestroyObj();
            whehterShooted = false;
        }
        if (other.CompareTag(enemyBulletCanDestroy))
        {
            Destroy(other.gameObject);
            DestroyObj();
        }
    }
}
