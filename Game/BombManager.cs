/*
 * Runs a player's screen-clearing bomb as a singleton. FireBomb takes a pooled bomb for the plane
 * id, records which hero owns its damage and arms the timers. LateUpdate then clears enemy bullets
 * each frame, deals repeated damage to on-screen enemies and finally recycles the bomb. A new bomb
 * is refused while isBombing stays true, and isBombing is cleared only at that recycle.
 */
using UnityEngine;
using System.Collections;

public class BombManager : MonoBehaviour
{
	private static BombManager _instance;
	
	public static BombManager getInstance{ get{return _instance;} set{_instance = value;}}
	
	private bool isBombEffect; //是否处于炸弹效果时间
	
	[HideInInspector]
	public float bombDelayTime = 3;//炸弹持续时间
	
	private bool isBombing;//是否正在施放炸弹

	private float bombDelayTimeIndex;//伤害时间延时记数
	
	private float bombHurtSpeedTime = 0.3f;
	private float bombHurtSpeedTimeIndex;
	
	[HideInInspector]
	public float hurtCountNum = 5;

	[HideInInspector]
	public int hurtHp = 20000;

	private eHeroType bombOwnerType;//玩家产生的炸弹
	
	private Buttle_Owner_Type currentBulletType;
	
	//回对象池
	private float backToPoolTime = 3f;
	private float backToPoolTimeIndex;
	
	private GameObject bombObj;

	public bool GetIsBombEffect()
	{
		return isBombEffect;
	}

	public void SetIsBombEffect(bool isEffect)
	{
		isBombEffect = isEffect;
	}
	
	public Buttle_Owner_Type getCurrentBulletType()
	{
		return currentBulletType;
	}
	
	void Awake()
	{
		_instance = this;
		isBombEffect = false;
		isBombing = false;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	public bool FireBomb(eHeroType type,int planeId)
	{
		if(!isBombing)
		{
			ShakeCamera.shakeCamera(2,0.005f);
			
			// Plane ids 1 to 3 choose the bomb prefab and its sound; any other id leaves bombObj
			// as it was.
			switch(planeId)
			{
			case 1:
				bombObj = GameUpdate.gamePool.InitializeBombBullet(gameObject.transform.position);
    			AutoPlayManage.getInstance().playBombHero01();
				break;
			case 2:
				bombObj = GameUpdate.gamePool.InitializeBombBullet2(gameObject.transform.position);
    			AutoPlayManage.getInstance().playBomb01();
				break;
			case 3:
				bombObj = GameUpdate.gamePool.InitializeBombBullet3(gameObject.transform.position);
    			AutoPlayManage.getInstance().playBomb01();
				break;
			}
			
			switch(type)
			{
			case eHeroType.playerOne:
				currentBulletType = Buttle_Owner_Type.HERO_ONE;
				break;
			case eHeroType.playerTwo:
				currentBulletType = Buttle_Owner_Type.HERO_TWO;
				break;
			}
			isBombing = true;
			isBombEffect = true;
			
			// With the defaults, 3 s / 5 gives one hit every 0.6 s. The index starts at 0, so the
			// first LateUpdate hits at once, giving hits at about 0, 0.6, 1.2, 1.8 and 2.4 s.
			bombHurtSpeedTime = bombDelayTime / hurtCountNum;
			bombHurtSpeedTimeIndex = 0f;
			
			bombDelayTimeIndex = bombDelayTime;
			backToPoolTimeIndex = backToPoolTime;//炸弹持续时间
			return true;
		}
		return false;
	}
	
	IEnumerator backPool()
	{
		yield return new WaitForSeconds (backToPoolTime);
				
		//可能会出现无法销毁的
		if(bombObj)
		{	
			isBombing = false;
			isBombEffect = false;	
			GameUpdate.getInstance.setClearEnemyBullet(false);
			GameUpdate.gamePool.RecyclePoolObj(bombObj);//回收
		}
	}
	
	IEnumerator Hurt()
	{
		yield return new WaitForSeconds (0.1f);//第一次有点延迟
		BombHurt();
	}
	
	void LateUpdate()
	{
		
		if(isBombEffect)
		{
			updateBombHurt();
			backToPoolTimeIndex -= Time.deltaTime;
			// This countdown is checked only while isBombEffect is still true. With both times at
			// 3 s, it reaches zero in the same frame the damage period ends.
			if(backToPoolTimeIndex <= 0f)
			{
				
				//可能会出现无法销毁的
				if(bombObj)
				{
					// Clearing isBombing here is what lets the next FireBomb through.
					isBombing = false;
					isBombEffect = false;
					
					GameUpdate.getInstance.setClearEnemyBullet(false);
					GameUpdate.gamePool.RecyclePoolObj(bombObj);//回收
				}
			}
		}
	}
	
	void updateBombHurt()
	{
		
		GameUpdate.getInstance.DestroyInScreenEnemyBullet();
		bombDelayTimeIndex -= Time.deltaTime;
		// When the damage period runs out, isBombEffect goes false, which also stops LateUpdate
		// from calling this method.
		if(bombDelayTimeIndex <= 0) 
		{
			isBombEffect = false;
			bombHurtSpeedTimeIndex = 0;
			return;
			
		}
		bombHurtSpeedTimeIndex -= Time.deltaTime;
		if(bombHurtSpeedTimeIndex <= 0)
		{
			bombHurtSpeedTimeIndex = bombHurtSpeedTime;
			BombHurt();
		}
	}
	
	
	void BombHurt()
	{
		
		// Refreshes GameUpdate's on-screen enemy list before it is read.
		GameUpdate.getInstance.CheckInScreenEnemy();
		
		GameObject[] objs = GameUpdate.getInstance.GetInScreenEnemy();
		
		if(objs == null)
			return;
		
		int nums = objs.Length;
		for(int i=0; i<nums; i++)
		{
			// An enemy can carry any of the three controls. Each one present takes hurtHp (20000),
			// credited to the bomb's owner, and a wingman is hit only when isHeroBombHurt allows
			// it.
			EnemyNormalControl enc = objs[i].GetComponent<EnemyNormalControl>();
			EnemyGruopControl egc = objs[i].GetComponent<EnemyGruopControl>();
			EnemyWingmanControl ewc = objs[i].gameObject.GetComponent<EnemyWingmanControl>();
			
			
       		if(ewc)//如果僚机扣血
			{
				if(ewc.isHeroBombHurt())
				{
					ewc.Hurt(hurtHp,currentBulletType);
				}
			}
			if(enc)
			{
				enc.Hurt(hurtHp,currentBulletType);
			}
			if(egc)
			{
				egc.Hurt(hurtHp,currentBulletType);
			}
		}
	}
}
