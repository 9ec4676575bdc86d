/*
 * Hero bullet that moves along local z at 3 units per second while the game state is playing or
 * ui, and skips frames while paused. It returns itself to the hero bullet pool when it leaves the
 * camera or touches an enemy. Enemy bullets with the destroyable tag are destroyed outright on
 * contact.
 */
using UnityEngine;

public class HeroBulletControl1 : HeroBulletControlBase
{

	Transform m_transform;
	float  targeAngle;
	void Awake()
	{
     	m_transform = transform;
	}

	void Start () 
	{
		initData();
	}

	/// <summary>
	/// 检测屏幕外
	/// </summary>
	void DestroyChecker()
	{
		bool isOut = GameTools.getInstance().checkOutCamera(Camera.main,gameObject);
		
		if(isOut)
		{
			DestroyObj();
		}

	}

	void Update () {

		if(BJGameTools.getInstance().isPause())
		{
           return;
		}

		if(StateManger.getInstance().GameState == eGame_World_State.playing || StateManger.getInstance().GameState == eGame_World_State.ui)
		{
	       	m_transform.Translate(0,0,3* Time.deltaTime );
		}
		DestroyChecker();

	}

	void DestroyObj()
	{
	    GameUpdate.gamePool.RecycleHeroBulletPoolObj(herobulletInf);	
	}

	void OnBecameInvisible()
	{

	}

	void OnTriggerEnter2D(Collider2D other){

		if(other.CompareTag(enemyTagName))
		{
			DestroyObj();
		}

		if(other.CompareTag(enemyBulletCanDestroy))
		{
			Destroy(other.gameObject);
			DestroyObj();
		}

	}

}
