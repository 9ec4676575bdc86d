/*
 * Shared state for hero weapon launchers. It holds inspector settings for launcher kind, bullet
 * type, sounds and timing, plus the firing level, owner type, cooldown counters and player
 * controller that subclasses read in their Update loops. CheckerPlayerController binds the
 * controller and maps the hero id to a bullet owner.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class HeroLauncherBase : MonoBehaviour 
{

	//发射器id
	public eLauncherType lanucherType;
	//发射器类型
	public buttle_type buttleType = buttle_type.plane_one_buttle;
	//控制声音是否开启
	public bool playFireSound;
	public AudioClip fireSound;
	public AudioClip superFireSound;
	//音效间隔时间
	public float _fireSoundDelayTime = 0.1f;
	//开火的间隔时间
	public float fireTimeDelay = 0.1f;

	public SkeletonAnimation fireEffect;

	//存放子弹对象
	public Transform bullet;
	//对象池的父对象
	public Transform buttleParent;
	//是否是左侧的 炮台
	public bool isLeft;
	protected  int fireLevel;
	protected Buttle_Owner_Type ownerType;
	
	protected float fireInterval;


	protected float[] buttleAngleLevelOne = new float[1];

	protected Transform m_transform;

	//英雄的控制类
	protected PlayerControllerBase playerCB;

	protected float _fireSoundDelayCount;



	public void CheckerPlayerController(eHeroType playerId , PlayerControllerBase pcb)
	{
		playerCB = pcb;
		// Hero ids other than the two players leave ownerType unchanged.
		if(playerId == eHeroType.playerOne)
		   ownerType = Buttle_Owner_Type.HERO_ONE;
		else if(playerId == eHeroType.playerTwo)
		   ownerType = Buttle_Owner_Type.HERO_TWO;
	}
}
