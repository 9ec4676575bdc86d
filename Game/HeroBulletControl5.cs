/*
 * Moves the plainest hero bullet. While unpaused and in the playing or ui state, it flies forward
 * at 1500 units per second. It returns itself to the pool through GameUpdate.gamePool when it
 * leaves the main camera or hits an enemy or a destroyable enemy bullet, which is destroyed too.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroBulletControl5 : HeroBulletControlBase {

    private GameObject targetObj;

    private bool isChangeAngel = true;

    private Transform m_transform;

    void Awake()
    {
        m_transform = transform;
    }

    void Start()
    {
        initData();
    }

    void DestroyChecker()
    {
        // This check runs on every unpaused frame, with no even-frame skip.
        bool isOut = GameTools.getInstance().checkOutCamera(Camera.main, gameObject);
        if (isOut)
        {
            DestroyObj();
        }
    }

    void OnEnable()
    {
    }

    void Update()
    {
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }
        if (StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
        {
            m_transform.Translate(0f, 1500 * Time.deltaTime, 0f);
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
            Destroy(other.gameObject);
            DestroyObj();
        }
    }
}
