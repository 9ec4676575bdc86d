/*
 * Moves a straight hero bullet. In each LateUpdate, if the game is unpaused and in the playing or
 * ui state, it moves forward along its local up axis and shifts its depth slightly. On even frames
 * it then returns itself to the pool through GameUpdate.gamePool once it leaves the main camera's
 * view, and it also returns on touching an enemy-tagged collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroBulletControl2 : HeroBulletControlBase {

    private float angelSpeed;
    private GameObject targetObj;

    private bool isChangeAngel = true;

    private Transform m_transform;

    Vector3 _moveValue = Vector3.zero; 

    private bool isOut;

    private float targeAngle;

    private float changeY;

    void Awake()
    {
        m_transform = transform;
    }

    void Start()
    {
        isOut = false;
        initData();
    }

    void DestroyChecker()
    {

        if (Time.frameCount % 2 == 0)
        {
            isOut = GameTools.getInstance().checkOutCamera(Camera.main, gameObject);
            if (isOut)
            {
                DestroyObj();
            }
        }
    }

    void OnEnable()
    {

        angelSpeed = 1f;
    }

    void LateUpdate()
    {
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }
        // Movement happens only in the playing and ui states, but the out-of-camera check below
        // still runs in any other unpaused state.
        if (StateManger.getInstance().GameState== eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
        {
            // Translate works in self space here, so at 60 frames per second this is 25 units per
            // frame along the bullet's own up axis.
            m_transform.Translate(0f, 1500 * Time.deltaTime, 0f);
            // isAddY comes from the base class; when set, z drops by 0.001 every frame, otherwise
            // it rises by 0.001, so after 100 frames z has moved by 0.1.
            if (isAddY)
            {
                changeY = m_transform.position.z-0.001f;
            }
            else {
                changeY = m_transform.position.z + 0.001f;
            }
            _moveValue.x = m_transform.position.x;
            _moveValue.y = m_transform.position.y;
            _moveValue.z = changeY;
            m_transform.position = _moveValue;
        }

        DestroyChecker();
    }

    void DestroyObj()
    {
        GameUpdate.gamePool.RecycleHeroBulletPoolObj(herobulletInf);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag(enemyTagName))
        {
            DestroyObj();
        }
        if (other.CompareTag(enemyBulletCanDestroy))
        {
        }
    }
}
