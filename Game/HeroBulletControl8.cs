/*
 * Moves a pooled hero bullet straight along its up axis at 2000 units per second and hands it back
 * to the game pool once it leaves the main camera or hits an enemy or destroyable enemy bullet.
 */
using UnityEngine;

public class HeroBulletControl8 : HeroBulletControlBase {
    
    private Transform m_transform;
    private float targeAngle;

    void Awake()
    {
        m_transform = transform;
    }

    // Use this for initialization
    void Start()
    {
        initData();
    }


    void DestroyChecker()
    {

        bool isOut = GameTools.getInstance().checkOutCamera(Camera.main, this.gameObject);
        if (isOut)
        {
            DestroyObj();
        }
    }

    void Update()
    {
        // Returning here also skips the bounds check, so a paused bullet stays alive.
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }
        if (StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
        {

            m_transform.Translate(0, 2000 * Time.deltaTime, 0);

        }
        DestroyChecker();
    }

    void DestroyObj()
    {
        GameUpdate.gamePool.RecycleHeroBulletPoolObj(herobulletInf);
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        //打中子弹
        if (other.CompareTag(enemyTagName))
        {

            DestroyObj();

        }
        // A collider has one tag, so at most one of these two branches runs; this one also removes
        // the enemy bullet.
        if (other.CompareTag(enemyBulletCanDestroy))
        {
            Destroy(other.gameObject);
            DestroyObj();
        }

    }
}
