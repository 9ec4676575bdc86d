/*
 * Drives a vertical hero laser whose box collider stretches from the object to the first collider
 * found on layer mask 512. Start loads the attack value through initData. fire triggers every
 * LaserEffect and shows the start marker. Update does nothing while BJGameTools is paused or the
 * game state is neither playing nor ui. Otherwise ColliderCheck resizes the collider and places or
 * hides the end marker each frame.
 */
using UnityEngine;

public class HeroLaserBulletOne :HeroBulletControlBase
{
    public BoxCollider2D boxCollider2D;
    
    public LaserEffect[] _laserEffects;

    public LaserBossEffect[] _laserBossEffects;
    private GameObject[] childLaser;

    public GameObject _laserStart;
    public GameObject _laserEnd;

    private Transform m_transform;

    
    private RaycastHit2D checkHit;

    private LayerMask mask = 512;
    public void startLaserStart()
    {
        _laserStart.SetActive(true);
    }
    public void endLaserStart()
    {
        _laserStart.SetActive(false);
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

    private void Awake()
    {
        m_transform = transform;
    }

	void Start () {

       initData();
    }
    
    public void fire()
    {
        for(int i = 0 ; i < _laserEffects.Length ; i ++)
        {
            _laserEffects[i].fire();
        }

        startLaserStart();
    }

    void Update () {

        if (BJGameTools.getInstance().isPause() == true)
            return;
        if (StateManger.getInstance().GameState != eGame_World_State.playing && StateManger.getInstance().GameState != eGame_World_State.ui)
        {
            return;
        }

        ColliderCheck();
    }

    void ColliderCheck()
    {
        // The ray points along world up (Vector2.up), not along the object's rotation, and reaches
        // at most 1080 units.
        checkHit = Physics2D.Raycast(new Vector2(m_transform.position.x, m_transform.position.y),
            Vector2.up * 1, 1080,mask.value);
        if(checkHit)
        {
            // Only the height changes and the width is kept. Centering at half the distance makes
            // the box span from the origin to the hit; for example, a hit at distance 300 gives
            // height 300 and center y 150.
            boxCollider2D.size = new Vector2(boxCollider2D.size.x, checkHit.distance);
            boxCollider2D.center = new Vector2(boxCollider2D.center.x,checkHit.distance / 2);
            
            startLaserEnd();
            setLaserEndPostion(checkHit.point);
        }
        else
        {
            // On a miss the collider covers the full 1080 units and the end marker is hidden.
            boxCollider2D.size = new Vector2(boxCollider2D.size.x, 1080);
            boxCollider2D.center = new Vector2(boxCollider2D.center.x,1080 / 2);
            endLaserEnd();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }
}
