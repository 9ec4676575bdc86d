/*
 * Drives a pooled hero bullet that flies along its own up axis while spinning a child sprite. It
 * returns itself to the game pool when it leaves the main camera or hits an enemy or a destroyable
 * enemy bullet. Each frame Update moves it, spins the child through UpdateAngle, then checks the
 * camera bounds. DestroyObj clears the spin before recycling.
 */
using UnityEngine;

public class HeroBulletControl6 : HeroBulletControlBase {

	
	private GameObject targetObj;
    private Transform m_transform;
	

	void Awake()
	{
        m_transform = transform;
        // The spin is applied to this child so the parent's up axis, which Translate follows,
        // never turns.
        bulletTransform = m_transform.FindChild("bullet");
	}
	
	// Use this for initialization
	void  Start ( ){
        initData();
	}
	
	
	void  DestroyChecker ( ){
		
		bool isOut =  GameTools.getInstance().checkOutCamera(Camera.main, this.gameObject);
		if(isOut)
		{
			DestroyObj();
		}
	}
	
	void OnEnable(){
	}
	

	void  Update(){
        // Pausing returns before the bounds check, so a paused bullet is never recycled; in states
        // other than playing or ui it stops moving but still spins and can be recycled.
        if (BJGameTools.getInstance().isPause())
        {
            return;
        }
        if (StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
        {
   
                m_transform.Translate(0, 1500 * Time.deltaTime, 0);  
            
        }
        UpdateAngle();
        DestroyChecker();
	}

    void UpdateAngle()
    {
        if (isLeft)
        {
            if (bulletAngelIndex < 360)
            {
                // Scaled so the angle gains 10 degrees per frame at the target rate: with a target
                // of 60 and a 30 fps frame (deltaTime 1/30) it gains 20. Passing 360, say 355 to
                // 365, wraps back to 0.
                bulletAngelIndex += 10 * Application.targetFrameRate * Time.deltaTime;
                if (bulletAngelIndex > 360)
                {
                    bulletAngelIndex = 0;
                }
                bulletTransform.localEulerAngles = new Vector3(0, 0, bulletAngelIndex);
            }
        }else{
            if (bulletAngelIndex > -360)
            {
                bulletAngelIndex -= 10 * Application.targetFrameRate * Time.deltaTime;
                if (bulletAngelIndex < -360)
                {
                    bulletAngelIndex = 0;
                }
                bulletTransform.localEulerAngles = new Vector3(0, 0, bulletAngelIndex);
            }
        }
    }

    void DestroyObj()
    {
        // The pooled object is reused, so its rotation and angle are reset here.
        bulletTransform.localEulerAngles = new Vector3(0, 0, 0);
        bulletAngelIndex = 0;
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
