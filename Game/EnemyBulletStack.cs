/*
 * Manages one enemy bullet object that carries one of each of nine bullet behaviour components,
 * all handled as EnemyBulletBase, and switches which one is active. On Awake it caches the
 * object's name, transform and GameObject, then finds or adds each behaviour, gives it a back
 * reference through setBulletStack, and disables it. setBulletEnabled turns on the component that
 * matches a buttle_type and records that type. getBulletBase returns the component for the
 * recorded type after zeroing its rotate data, and disableAllBullet switches all nine off. Awake
 * must run before the other methods, because the component fields stay null until then.
 */
using UnityEngine;

public class EnemyBulletStack : MonoBehaviour
{
	
	/// <summary>
	/// Written only by setBulletEnabled and read by getBulletBase to choose a component; until
	/// setBulletEnabled is first called it holds the enum's default value.
	/// </summary>
	private buttle_type _buttle_Type;
	private Transform _transform;
	
	/// <summary>
	/// 自己本身
	/// </summary>
	private GameObject _thisGameObj;
	/// <summary>
	/// 爆射子弹
	/// </summary>
	private BulletBlastShot _bulletBlastShot;
	/// <summary>
	/// 延时直线子弹
	/// </summary>
	private BulletDelayRotate _bulletDelayRotate;
	/// <summary>
	/// 左右直线喷射子弹
	/// </summary>
	private BulletEars _bulletEars;
	/// <summary>
	/// 锁定英雄右移子弹
	/// </summary>
	private BulletLockHeroMove _bulletLockHeroMove;
	/// <summary>
	/// 直线向下子弹
	/// </summary>
	private ButtleRotateForward _buttleRotateForward;
	/// <summary>
	/// 超级扇形子弹
	/// </summary>
	private ButtleSuperSector _buttleSuperSector;
	/// <summary>
	/// 同性相吸的子弹
	/// </summary>
	private BulletSuperStar _bulletSuperStar;
	/// <summary>
	/// 超级风车子弹
	/// </summary>
	private ButtleRotateWindmill _buttleRotateWindmill;
	/// <summary>
	/// 直线子弹
	/// </summary>
	private BulletNormal _bulletNormal;
	
	/// <summary>
	/// Filled once in Awake, so getName returns the name the GameObject had at that moment even if
	/// it is renamed later.
	/// </summary>
	private string _name;

	public GameObject ThisGameObj  { get{ return _thisGameObj; } set{ _thisGameObj = value; } }

	public BulletNormal BulletNormal  { get{ return _bulletNormal; } set{ _bulletNormal = value; } }
	/// <summary>
	/// enemy_bullet_bulletBlast1
	/// </summary>
	/// <value>The bullet blast shot.</value>
	public BulletBlastShot BulletBlastShot  { get{ return _bulletBlastShot; } set{ _bulletBlastShot = value; } }
	/// <summary>
	/// enemy_bullet_delayRotate
	/// </summary>
	/// <value>The bullet delay rotate.</value>
	public BulletDelayRotate BulletDelayRotate  { get{ return _bulletDelayRotate; } set{ _bulletDelayRotate = value; } }
	/// <summary>
	/// enemy_bullet_Ears
	/// </summary>
	/// <value>The bullet ears.</value>
	public BulletEars BulletEars  { get{ return _bulletEars; } set{ _bulletEars = value; } }
	/// <summary>
	/// enemy_bullet_bulletLockHero
	/// </summary>
	/// <value>The bullet lock hero move.</value>
	public BulletLockHeroMove BulletLockHeroMove  { get{ return _bulletLockHeroMove; } set{ _bulletLockHeroMove = value; } }
	/// <summary>
	/// enemy_buttle_one
	/// </summary>
	/// <value>The buttle rotate forward.</value>
	public ButtleRotateForward ButtleRotateForward  { get{ return _buttleRotateForward; } set{ _buttleRotateForward = value; } }
	/// <summary>
	/// enemy_bullet_superSector
	/// </summary>
	/// <value>The buttle super sector.</value>
	public ButtleSuperSector ButtleSuperSector  { get{ return _buttleSuperSector; } set{ _buttleSuperSector = value; } }
	/// <summary>
	/// enemy_bullet_superStar
	/// </summary>
	/// <value>The bullet super star.</value>
	public BulletSuperStar BulletSuperStar  { get{ return _bulletSuperStar; } set{ _bulletSuperStar = value; } }
	/// <summary>
	/// enemy_bullet_superWindmill
	/// </summary>
	/// <value>The buttle rotate windmill.</value>
	public ButtleRotateWindmill ButtleRotateWindmill  { get{ return _buttleRotateWindmill; } set{ _buttleRotateWindmill = value; } }

	public string getName()
	{
		return _name;
	}
	
	void Awake ()
	{
		_name = name;
		_transform = transform;
		ThisGameObj = gameObject;
		
		// Runs on this object's own GameObject; the component fields are only usable after this
		// call returns.
		addEnemyBulletScripts( gameObject );
	}
	
	/// <summary>   
	/// 添加子弹脚本
	/// </summary>
	/// <param name="obj">Object.</param>
	public void addEnemyBulletScripts(GameObject obj)
	{
		// Each of the nine blocks reuses a component already on obj when there is one and adds one
		// otherwise, so a second call adds no duplicates. The component then gets this stack as
		// its owner and is disabled, so none acts until setBulletEnabled picks it. If obj is not
		// this GameObject, the fields end up pointing at components on that other object.
		BulletBlastShot bulletBlastShot = obj.GetComponent<BulletBlastShot>();
		if( bulletBlastShot == null )
			bulletBlastShot = obj.AddComponent<BulletBlastShot>();
		_bulletBlastShot = bulletBlastShot;
		_bulletBlastShot.setBulletStack( this );
		setBulletBaseEnabled( bulletBlastShot, false );
		
		BulletDelayRotate bulletDelayRotate = obj.GetComponent<BulletDelayRotate>();
		if( bulletDelayRotate == null )
			bulletDelayRotate = obj.AddComponent<BulletDelayRotate>();
		_bulletDelayRotate = bulletDelayRotate;
		_bulletDelayRotate.setBulletStack( this );
		setBulletBaseEnabled( bulletDelayRotate, false );
		
		BulletEars bulletEars = obj.GetComponent<BulletEars>();
		if( bulletEars == null )
			bulletEars = obj.AddComponent<BulletEars>();
		_bulletEars = bulletEars;
		_bulletEars.setBulletStack( this );
		setBulletBaseEnabled( bulletEars, false );
		
		BulletLockHeroMove bulletLockHeroMove = obj.GetComponent<BulletLockHeroMove>();
		if( bulletLockHeroMove == null )
			bulletLockHeroMove = obj.AddComponent<BulletLockHeroMove>();
		_bulletLockHeroMove = bulletLockHeroMove;
		_bulletLockHeroMove.setBulletStack( this );
		setBulletBaseEnabled( bulletLockHeroMove, false );
		
		ButtleRotateForward buttleRotateForward = obj.GetComponent<ButtleRotateForward>();
		if( buttleRotateForward == null )
			buttleRotateForward = obj.AddComponent<ButtleRotateForward>();
		_buttleRotateForward = buttleRotateForward;
		_buttleRotateForward.setBulletStack( this );
		setBulletBaseEnabled( buttleRotateForward, false );
		
		ButtleSuperSector buttleSuperSector = obj.GetComponent<ButtleSuperSector>();
		if( buttleSuperSector == null )
			buttleSuperSector = obj.AddComponent<ButtleSuperSector>();
		_buttleSuperSector = buttleSuperSector;
		_buttleSuperSector.setBulletStack( this );
		setBulletBaseEnabled( buttleSuperSector, false );
		
		BulletSuperStar bulletSuperStar = obj.GetComponent<BulletSuperStar>();
		if( bulletSuperStar == null )
			bulletSuperStar = obj.AddComponent<BulletSuperStar>();
		_bulletSuperStar = bulletSuperStar;
		_bulletSuperStar.setBulletStack( this );
		setBulletBaseEnabled( bulletSuperStar, false );
		
		ButtleRotateWindmill buttleRotateWindmill = obj.GetComponent<ButtleRotateWindmill>();
		if( buttleRotateWindmill == null )
			buttleRotateWindmill = obj.AddComponent<ButtleRotateWindmill>();
		_buttleRotateWindmill = buttleRotateWindmill;
		_buttleRotateWindmill.setBulletStack( this );
		setBulletBaseEnabled( buttleRotateWindmill, false );
		
		BulletNormal bulletNormal = obj.GetComponent<BulletNormal>();
		if( bulletNormal == null )
			bulletNormal = obj.AddComponent<BulletNormal>();
		_bulletNormal = bulletNormal;
		_bulletNormal.setBulletStack( this );
		setBulletBaseEnabled( bulletNormal, false );
	}
	
	/// <summary>
	/// Sets Behaviour.enabled directly, so every field passed here must already be assigned by
	/// addEnemyBulletScripts.
	/// </summary>
	private void setBulletBaseEnabled( EnemyBulletBase bullsetBase, bool enable )
	{
		bullsetBase.enabled = enable;
	}
	
	public void setBulletEnabled( buttle_type type )
	{
		// Only the matching component is enabled and the others are left as they are. Calling this
		// with enemy_bullet_Ears and then with enemy_bullet_normal leaves both components enabled
		// unless disableAllBullet runs in between. A type with no case enables nothing.
		switch( type )
		{
		case buttle_type.enemy_buttle_one: setBulletBaseEnabled( _buttleRotateForward, true ); break;
		case buttle_type.enemy_bullet_Ears: setBulletBaseEnabled( _bulletEars, true ); break;
		case buttle_type.enemy_bullet_superWindmill: setBulletBaseEnabled( _buttleRotateWindmill, true ); break;
		case buttle_type.enemy_bullet_superSector: setBulletBaseEnabled( _buttleSuperSector, true ); break;
		case buttle_type.enemy_bullet_bulletLockHero: setBulletBaseEnabled( _bulletLockHeroMove, true ); break;
		case buttle_type.enemy_bullet_bulletBlast1: setBulletBaseEnabled( _bulletBlastShot, true ); break;
		case buttle_type.enemy_bullet_delayRotate: setBulletBaseEnabled( _bulletDelayRotate, true ); break;
		case buttle_type.enemy_bullet_superStar: setBulletBaseEnabled( _bulletSuperStar, true ); break;
		case buttle_type.enemy_bullet_normal: setBulletBaseEnabled( _bulletNormal, true ); break;
		}
		// Stored even when no case matched, and it is what getBulletBase uses later.
		_buttle_Type = type;
	}
	
	public EnemyBulletBase getBulletBase()
	{
		EnemyBulletBase enemyBullet = null;
		
		// The choice follows the last type given to setBulletEnabled, not which components are
		// currently enabled. For example, after setBulletEnabled(enemy_bullet_superStar) this
		// returns _bulletSuperStar.
		switch( _buttle_Type )
		{
		case buttle_type.enemy_buttle_one: enemyBullet = _buttleRotateForward; break;
		case buttle_type.enemy_bullet_Ears: enemyBullet = _bulletEars; break;
		case buttle_type.enemy_bullet_superWindmill: enemyBullet = _buttleRotateWindmill; break;
		case buttle_type.enemy_bullet_superSector: enemyBullet = _buttleSuperSector; break;
		case buttle_type.enemy_bullet_bulletLockHero: enemyBullet = _bulletLockHeroMove; break;
		case buttle_type.enemy_bullet_bulletBlast1: enemyBullet = _bulletBlastShot; break;
		case buttle_type.enemy_bullet_delayRotate: enemyBullet = _bulletDelayRotate; break;
		case buttle_type.enemy_bullet_superStar: enemyBullet = _bulletSuperStar; break;
		case buttle_type.enemy_bullet_normal: enemyBullet = _bulletNormal; break;
		}
		// Unity's bool conversion of an Object is false for null or destroyed objects, so an
		// unmatched type returns null without the reset. Otherwise the chosen component's rotate
		// data is set to 0, 0, 0 on every call, which clears any values set on it before.
		if( enemyBullet )
			enemyBullet.setBulletRotateData( 0, 0, 0 );

		return enemyBullet;
	}

	/// <summary>
	/// All nine components are turned off, but _buttle_Type is left unchanged, so getBulletBase
	/// still returns the last chosen component, now disabled, until setBulletEnabled is called
	/// again.
	/// </summary>
	public void disableAllBullet()
	{
		setBulletBaseEnabled( _buttleRotateForward, false );
		setBulletBaseEnabled( _bulletEars, false );
		setBulletBaseEnabled( _buttleRotateWindmill, false );
		setBulletBaseEnabled( _buttleSuperSector, false );
		setBulletBaseEnabled( _bulletLockHeroMove, false );
		setBulletBaseEnabled( _bulletBlastShot, false );
		setBulletBaseEnabled( _bulletDelayRotate, false );
		setBulletBaseEnabled( _bulletSuperStar, false );
		setBulletBaseEnabled( _bulletNormal, false );
	}
}
