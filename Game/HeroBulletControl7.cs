/*
 * Holds the hit and pooling logic for a hero bullet that has no movement code of its own. On
 * touching an enemy it recycles into the game pool; on a destroyable enemy bullet it destroys that
 * bullet too.
 */
using UnityEngine;

public class HeroBulletControl7 : HeroBulletControlBase {

	private float angelSpeed;
	private GameObject targetObj;
    private Transform m_transform;

    private float targeAngle;
    private bool isChangeAngel = true;

	void Awake()
	{
        m_transform = transform;
	}
	
	// Use this for initialization
	void  Start ( ){
        initData();
	}
	
	
	void  DestroyChecker ( ){
        // The camera bounds test runs only on even frames, halving its cost.
        if (Time.frameCount % 2 == 0)
        {
            bool isOut = GameTools.getInstance().checkOutCamera(Camera.main, this.gameObject);
            if (isOut)
            {
                DestroyObj();
            }
        }
	}
	

	void OnEnable(){
		angelSpeed = 1;
	}


	void DestroyObj()
	{
        GameUpdate.gamePool.RecycleHeroBulletPoolObj(herobulletInf);
	}
	

	void OnTriggerEnter2D(Collider2D other){
        //打中子弹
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
