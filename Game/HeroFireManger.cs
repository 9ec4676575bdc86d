/*
 * Turns a fire request from a hero fighter, a wing plane or a turret into a fixed pattern of
 * pooled bullets. The public entry points switch on the bullet type and hand every argument on to
 * one private method per type. That method then switches on the fire level and spawns its bullets
 * from GameUpdate.gamePool at the firing transform's position plus an offset. Each bullet is
 * usually parented under the given bullet parent, tagged with the owner type and given a depth.
 * The single shared instance holds two scratch vectors that every call reuses, so each spawn block
 * fills them completely before use and calls must run one after another.
 */
using UnityEngine;
//动作管理类
public class HeroFireManger
{
	/// <summary>
	/// Only getInstance writes this field. Once it is set, every caller in the process shares this
	/// one object and its two scratch vectors, so a value left in _fireOffset by one call is still
	/// there at the start of the next.
	/// </summary>
	private static HeroFireManger instance;

	/// <summary>
	/// Depth values passed to SetBulletZ or written straight into z. A larger z draws in front.
	/// </summary>
	private float turrentBulletZ=-210;
	/// <summary>
	/// Depth for all fighter bullets and for the second wing plane's bullets.
	/// </summary>
	private float normalBulletZ =400;
	/// <summary>
	/// Depth for the first wing plane's rockets, the frontmost layer.
	/// </summary>
	private float rocketZ =500;

	/// <summary>
	/// Reused scratch vector for SetBulletZ, so setting a bullet's depth allocates nothing per
	/// shot. Because it is shared, SetBulletZ must finish using it before it is filled again.
	/// </summary>
	Vector3 _bulletZOffset = new Vector3 ();
	/// <summary>
	/// Reused offset from the firing transform. Each bullet block sets x, y and z before spawning
	/// so that no value carries over from the block before. Where a block sets only x, y and z
	/// still hold the values from the previous block in the same case.
	/// </summary>
	Vector3 _fireOffset = Vector3.zero;
	/// <summary>
	/// Lazily creates the single shared instance. It is not locked, so it is meant to be called
	/// from Unity's main thread.
	/// </summary>
	public static HeroFireManger getInstance(){
		// A plain null check with no lock. The first caller creates the object and every later
		// call returns that same object, so none of the patterns below ever works on a separate
		// copy of the scratch vectors.
		if (instance==null) {
			// The class has only the implicit parameterless constructor, so creating it just runs
			// the field initializers: depths of -210, 400 and 500 and two zeroed vectors.
			instance=new HeroFireManger();
			// init runs only once, when the instance is first created.
			init();
		}
		// The instance already exists by this point on every path, so callers can chain straight
		// into fire, fireWingPlane, TurretFire and the other entry points without a null check.
		return instance;
	}
	//初始化
	private static void init(){

	}

	//战机子弹开火模式
	public void fire(int fireLevel,Buttle_Owner_Type ownerType,float angel,buttle_type type,Transform m_transform,Transform buttleParent,float[] angleArray){
		// fireLevel selects the pattern inside each method, with levels 0 to 4. A level outside
		// that range spawns no bullets.
		switch (type) {
		// Each case passes the seven arguments on unchanged. The type only picks which per-fighter
		// pattern method runs, and fireLevel is read inside that method.
		case buttle_type.plane_one_buttle:
			PlaneOneFire(fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		case buttle_type.plane_two_buttle:
			PlaneTwoFire(fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		case buttle_type.plane_three_buttle:
			PlaneThreeFire(fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		// Wing-plane and turret bullet types land here and spawn nothing. Those types are handled
		// only by fireWingPlane and TurretFire.
		default:
			break;
		}
	}
	//战机子弹开火模式
	public void fireSuperTwo(int fireLevel,Buttle_Owner_Type ownerType,float angel,buttle_type type,Transform m_transform,Transform buttleParent,float[] angleArray){
		// Only the third fighter's type reaches PlaneThreeSuperFire here. That fighter's normal
		// pattern comes from fire, so a caller that wants both the normal and the super shot calls
		// both methods.
		switch (type) {
		case buttle_type.plane_three_buttle:
			PlaneThreeSuperFire(fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		default:
			break;
		}
	}
	//小飞机子弹开火模式
	public void fireWingPlane(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,buttle_type type,Transform m_transform,Transform buttleParent,float[] angleArray){
		// isLeft is not read by the dispatch itself. It matters only to the pattern methods that
		// copy it onto the bullet script, which is the first wing plane's rockets.
		switch (type) {
		case buttle_type.one_small_plane_buttle:
			OneSmallPlaneFire(isLeft,fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		case buttle_type.two_small_plane_buttle:
			TwoSmallPlaneFire(isLeft,fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		case buttle_type.three_small_plane_buttle:
			ThreeSmallPlaneFire(isLeft,fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Super fire for the second fighter. Other types fire nothing.
	/// </summary>
	public void firePlaneSuper(int fireLevel,Buttle_Owner_Type ownerType,float angel,buttle_type type,Transform m_transform,Transform buttleParent,float[] angleArray){
		// Only the second fighter's type has a super pattern through this entry point. Each other
		// type, including the third fighter's, falls through to default.
		switch (type) {
		case buttle_type.plane_two_buttle:
			PlaneTwoFireSuper(fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		default:
			break;
		}
	}


	//炮台子弹开火模式
	public void TurretFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,buttle_type type,Transform m_transform,Transform buttleParent,float[] angleArray){
		// isLeft is passed on so that each turret pattern can set it on its bullets. The third
		// turret also uses it to mirror the whole fan to the other side.
		switch (type) {
		case buttle_type.turret_one_buttle:
			TurretOneFire(isLeft,fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		case buttle_type.turret_two_buttle:
			TurretTwoFire(isLeft,fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		case buttle_type.turret_three_buttle:
			TurretThreeFire(isLeft,fireLevel,ownerType,angel,m_transform,buttleParent,angleArray);
			break;
		default:
			break;
		}
	}

	//***************************子弹优先级管理***********************************
	private void SetBulletZ(GameObject obj,float zNum){
		//z优先级越小越后显示

		_bulletZOffset.x  = obj.transform.position.x;
		_bulletZOffset.y  = obj.transform.position.y;
		_bulletZOffset.z  = zNum;

		// position is a world-space property, so the depth holds even when the bullet already has
		// a parent. Vector3 is a struct, so the transform receives a copy, and the scratch field
		// can be overwritten by the next bullet right away.
		obj.transform.position = _bulletZOffset;
	}

	//战机第一代 子弹开火方式
	private void PlaneOneFire(int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// Offsets are in world units from the fighter's position. Positive y is ahead of the
		// plane.
		switch (fireLevel) {
		case 0:
			// Level 0 fires two parallel shots, 40 units either side of centre.
			_fireOffset.x = 40;
			// y and z are reset here because _fireOffset keeps whatever the previous call left in
			// it. Example: after a level 4 shot, y would still be 60 and the pair would spawn 60
			// ahead.
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			// The spawn point is the fighter's world position plus the offset. Example: a fighter
			// at (100, -200, 0) requests this bullet at (140, -200, 0), and the next bullet at
			// (60, -200, 0).
			HeroBulletInf bullets_one_one=GameUpdate.gamePool.InitializePlaneOneBulletOne(m_transform.position + _fireOffset);
			// Every fighter block parents the bullet before it sets the depth. SetBulletZ then
			// writes a world position, so the parent's own position and depth do not shift where
			// the bullet ends up.
			bullets_one_one.transform.parent=buttleParent;
			// getScriptObj is called once for each field it sets. The owner type is copied onto
			// the bullet's script so the bullet carries which side fired it.
			bullets_one_one.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_one.gameObject,normalBulletZ);
				
			// Only x changes here, so y and z stay 0 from the block above. The result is a
			// mirrored pair at -40 and +40.
			_fireOffset.x = -40;
			HeroBulletInf bullets_one_two=GameUpdate.gamePool.InitializePlaneOneBulletOne(m_transform.position + _fireOffset);
			bullets_one_two.transform.parent=buttleParent;
			bullets_one_two.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_two.gameObject,normalBulletZ);
			break;
		case 1:
			
			// Level 1 fires two side shots at ±60 and a centre shot 10 ahead.
			_fireOffset.x = 60;
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			// The two side shots in level 1 use BulletOne, like level 0. Only the centre shot
			// switches to BulletTwo.
			HeroBulletInf bullets_one_three=GameUpdate.gamePool.InitializePlaneOneBulletOne(m_transform.position + _fireOffset);
			bullets_one_three.transform.parent=buttleParent;
			bullets_one_three.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_three.gameObject,normalBulletZ);
			
			_fireOffset.x = 0;
			// The centre shot is 10 ahead of the side shots. Example: a fighter at y -200 puts the
			// side bullets at y -200 and the centre bullet at y -190.
			_fireOffset.y = 10;
			_fireOffset.z = 0;
			HeroBulletInf bullets_one_four=GameUpdate.gamePool.InitializePlaneOneBulletTwo(m_transform.position + _fireOffset);
			bullets_one_four.transform.parent=buttleParent;
			bullets_one_four.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_four.gameObject,normalBulletZ);
			
			_fireOffset.x = -60;
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			HeroBulletInf bullets_one_five=GameUpdate.gamePool.InitializePlaneOneBulletOne(m_transform.position + _fireOffset);
			bullets_one_five.transform.parent=buttleParent;
			bullets_one_five.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_five.gameObject,normalBulletZ);
			
			break;
		case 2:
			// Level 2 fires outer shots at ±60 and an inner pair at ±20, 60 ahead.
			_fireOffset.x = 60;
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			// The outer pair in level 2 moves up to BulletThree. The inner pair below uses
			// BulletTwo, the same prefab as level 1's centre shot.
			HeroBulletInf bullets_one_six=GameUpdate.gamePool.InitializePlaneOneBulletThree(m_transform.position + _fireOffset);
			bullets_one_six.transform.parent=buttleParent;
			bullets_one_six.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_six.gameObject,normalBulletZ);
			
			_fireOffset.x = 20;
			// The inner pair sits 60 ahead of the outer pair. Example: a fighter at (0, 0) spawns
			// bullets at (60, 0), (20, 60), (-20, 60) and (-60, 0).
			_fireOffset.y = 60;
			_fireOffset.z = 0;
			HeroBulletInf bullets_one_seven=GameUpdate.gamePool.InitializePlaneOneBulletTwo(m_transform.position + _fireOffset);
			bullets_one_seven.transform.parent=buttleParent;
			bullets_one_seven.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_seven.gameObject,normalBulletZ);
			
			_fireOffset.x = -20;
			_fireOffset.y = 60;
			_fireOffset.z = 0;
			HeroBulletInf bullets_one_eight=GameUpdate.gamePool.InitializePlaneOneBulletTwo(m_transform.position + _fireOffset);
			bullets_one_eight.transform.parent=buttleParent;
			bullets_one_eight.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_eight.gameObject,normalBulletZ);
			
			_fireOffset.x = -60;
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			HeroBulletInf bullets_one_nine=GameUpdate.gamePool.InitializePlaneOneBulletThree(m_transform.position + _fireOffset);
			bullets_one_nine.transform.parent=buttleParent;
			bullets_one_nine.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_nine.gameObject,normalBulletZ);
			
			break;	
		case 3:
			// Level 3 fires side shots at ±60 and a centre shot 60 ahead.
			_fireOffset.x = 60;
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			// The side shots use BulletFour and the centre shot uses BulletFive, so level 3 shares
			// no prefab with the lower levels.
			HeroBulletInf bullets_one_ten=GameUpdate.gamePool.InitializePlaneOneBulletFour(m_transform.position + _fireOffset);
			bullets_one_ten.transform.parent=buttleParent;
			bullets_one_ten.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_ten.gameObject,normalBulletZ);
			
			_fireOffset.x = 0;
			_fireOffset.y = 60;
			_fireOffset.z = 0;
			// The centre shot is 60 ahead, the same forward distance as level 2's inner pair, and
			// it spawns between the two side shots at ±60.
			HeroBulletInf bullets_one_eleven=GameUpdate.gamePool.InitializePlaneOneBulletFive(m_transform.position + _fireOffset);
			bullets_one_eleven.transform.parent=buttleParent;
			bullets_one_eleven.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_eleven.gameObject,normalBulletZ);
			
			_fireOffset.x = -60;
			_fireOffset.y = 0;
			_fireOffset.z = 0;
			HeroBulletInf bullets_one_twelve=GameUpdate.gamePool.InitializePlaneOneBulletFour(m_transform.position + _fireOffset);
			bullets_one_twelve.transform.parent=buttleParent;
			bullets_one_twelve.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_twelve.gameObject,normalBulletZ);
			break;
		case 4:
			// Level 4 fires two super bullets at ±60, 60 ahead. The right one uses the flipped
			// prefab.
			_fireOffset.x = -60;
			_fireOffset.y = 60;
			_fireOffset.z = 0;
			// The left super bullet is spawned first and the right one second. Both use y 60, so
			// this is the only fighter-one level where no bullet sits at the fighter's own height.
			HeroBulletInf bullets_one_thirteen=GameUpdate.gamePool.InitializePlaneOneSuperBullet(m_transform.position + _fireOffset);
			bullets_one_thirteen.transform.parent=buttleParent;
			bullets_one_thirteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_thirteen.gameObject,normalBulletZ);
			
			_fireOffset.x = 60;
			_fireOffset.y = 60;
			_fireOffset.z = 0;
			// The flipped prefab is chosen only by the pool method. No rotation is set here,
			// unlike the second fighter, which mirrors its bullets with negative angles.
			HeroBulletInf bullets_one_fourteen=GameUpdate.gamePool.InitializePlaneOneSuperBulletFlip(m_transform.position + _fireOffset);
			bullets_one_fourteen.transform.parent=buttleParent;
			bullets_one_fourteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_one_fourteen.gameObject,normalBulletZ);
			break;
		}
	}
	//战机第二代 子弹开火方式
	private void PlaneTwoFire(int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		switch (fireLevel) {
		case 0:
			// Every level of this fighter spawns its bullets 65 units ahead.
			_fireOffset.x = -50;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// In level 0 each side gets a straight BulletOne at ±50 and a tilted BulletTwo at ±55.
			// The left side is spawned first, then the right.
			HeroBulletInf bullets_two_one=GameUpdate.gamePool.InitializePlaneTwoBulletOne(m_transform.position + _fireOffset);
			bullets_two_one.transform.parent=buttleParent;
			bullets_two_one.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_one.gameObject,normalBulletZ);
			
			
			// The straight bullet at -50 and the tilted bullet at -55 start only 5 apart. The 10
			// degree tilt alone separates their paths.
			_fireOffset.x = -55;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_two=GameUpdate.gamePool.InitializePlaneTwoBulletTwo(m_transform.position + _fireOffset);
			bullets_two_two.transform.parent=buttleParent;
			// localEulerAngles is set after parenting, so the 10 degree tilt is relative to
			// buttleParent and not to world space.
			bullets_two_two.transform.localEulerAngles = new Vector3 (0, 0, 10);
			bullets_two_two.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_two.gameObject,normalBulletZ);
			// The right half repeats the left half with x negated. The tilted bullet switches to
			// the Flip prefab, and the straight bullet keeps the same prefab as the left.
			_fireOffset.x = 50;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_three=GameUpdate.gamePool.InitializePlaneTwoBulletOne(m_transform.position + _fireOffset);
			bullets_two_three.transform.parent=buttleParent;
			bullets_two_three.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_three.gameObject,normalBulletZ);
			
			_fireOffset.x = 55;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_four=GameUpdate.gamePool.InitializePlaneTwoBulletTwoFlip(m_transform.position + _fireOffset);
			bullets_two_four.transform.parent=buttleParent;
			// The right side uses the Flip prefab with a negative angle so that it mirrors the
			// left bullet at +10.
			bullets_two_four.transform.localEulerAngles = new Vector3 (0, 0, -10);
			bullets_two_four.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_four.gameObject,normalBulletZ);
			break;
		case 1:
			// Level 1 fires a straight shot at ±50 plus two tilted shots per side at ±60 (5
			// degrees) and ±65 (10 degrees).
			_fireOffset.x = -50;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// Level 1 moves the straight shots to BulletThree. Both sides use the same unflipped
			// prefab for these shots.
			HeroBulletInf bullets_two_five=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_five.transform.parent=buttleParent;
			bullets_two_five.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_five.gameObject,normalBulletZ);
			
			_fireOffset.x = -60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The tilted shots in level 1 use BulletFour. The further out the bullet starts, the
			// steeper its tilt: -60 gets 5 degrees and -65 gets 10.
			HeroBulletInf bullets_two_six=GameUpdate.gamePool.InitializePlaneTwoBulletFour(m_transform.position + _fireOffset);
			bullets_two_six.transform.parent=buttleParent;
			bullets_two_six.transform.localEulerAngles = new Vector3 (0, 0, 5);
			bullets_two_six.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_six.gameObject,normalBulletZ);

			_fireOffset.x = -65;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_seven=GameUpdate.gamePool.InitializePlaneTwoBulletFour(m_transform.position + _fireOffset);
			bullets_two_seven.transform.parent=buttleParent;
			bullets_two_seven.transform.localEulerAngles = new Vector3 (0, 0, 10);
			bullets_two_seven.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_seven.gameObject,normalBulletZ);
			_fireOffset.x = 50;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The right straight shot at +50 uses the same BulletThree as the left. Only the
			// tilted shots on this side switch to the Flip prefab.
			HeroBulletInf bullets_two_eight=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_eight.transform.parent=buttleParent;
			bullets_two_eight.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_eight.gameObject,normalBulletZ);
			
			_fireOffset.x = 60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// BulletFourFlip with -5 mirrors the left bullet at -60 with +5. The next block
			// mirrors -65 with +10 in the same way.
			HeroBulletInf bullets_two_nine=GameUpdate.gamePool.InitializePlaneTwoBulletFourFlip(m_transform.position + _fireOffset);
			bullets_two_nine.transform.parent=buttleParent;
			bullets_two_nine.transform.localEulerAngles = new Vector3 (0, 0, -5);
			bullets_two_nine.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_nine.gameObject,normalBulletZ);

			_fireOffset.x = 65;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_ten=GameUpdate.gamePool.InitializePlaneTwoBulletFourFlip(m_transform.position + _fireOffset);
			bullets_two_ten.transform.parent=buttleParent;
			bullets_two_ten.transform.localEulerAngles = new Vector3 (0, 0, -10);
			bullets_two_ten.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_ten.gameObject,normalBulletZ);
			break;	
		case 2:
			// Level 2 fires a straight shot at ±40 plus three per side at ±60, ±70 and ±80, tilted
			// 3, 6 and 9 degrees outward.
			_fireOffset.x = -40;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The straight shots in level 2 use BulletFive on the left and BulletFiveFlip on the
			// right. This is the only level where the straight pair uses different prefabs.
			HeroBulletInf bullets_two_eleven=GameUpdate.gamePool.InitializePlaneTwoBulletFive(m_transform.position + _fireOffset);
			bullets_two_eleven.transform.parent=buttleParent;
			bullets_two_eleven.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_eleven.gameObject,normalBulletZ);
			
			_fireOffset.x = -60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The three tilted shots per side reuse BulletTwo from level 0. Each step outward adds
			// 10 to x and 3 degrees to the tilt.
			HeroBulletInf bullets_two_twelve=GameUpdate.gamePool.InitializePlaneTwoBulletTwo(m_transform.position + _fireOffset);
			bullets_two_twelve.transform.parent=buttleParent;
			bullets_two_twelve.transform.localEulerAngles = new Vector3 (0, 0, 3);
			bullets_two_twelve.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twelve.gameObject,normalBulletZ);
			
			_fireOffset.x = -70;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_thirteen=GameUpdate.gamePool.InitializePlaneTwoBulletTwo(m_transform.position + _fireOffset);
			bullets_two_thirteen.transform.parent=buttleParent;
			bullets_two_thirteen.transform.localEulerAngles = new Vector3 (0, 0, 6);
			bullets_two_thirteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_thirteen.gameObject,normalBulletZ);

			_fireOffset.x = -80;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_fourteen=GameUpdate.gamePool.InitializePlaneTwoBulletTwo(m_transform.position + _fireOffset);
			bullets_two_fourteen.transform.parent=buttleParent;
			bullets_two_fourteen.transform.localEulerAngles = new Vector3 (0, 0, 9);
			bullets_two_fourteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_fourteen.gameObject,normalBulletZ);
			_fireOffset.x = 40;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The straight shot on the right moves in to +40 to match the left, and the tilted
			// shots on this side start 20 further out, at +60.
			HeroBulletInf bullets_two_fifteen=GameUpdate.gamePool.InitializePlaneTwoBulletFiveFlip(m_transform.position + _fireOffset);
			bullets_two_fifteen.transform.parent=buttleParent;
			bullets_two_fifteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_fifteen.gameObject,normalBulletZ);
			
			_fireOffset.x = 60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_sixteen=GameUpdate.gamePool.InitializePlaneTwoBulletTwoFlip(m_transform.position + _fireOffset);
			bullets_two_sixteen.transform.parent=buttleParent;
			bullets_two_sixteen.transform.localEulerAngles = new Vector3 (0, 0, -3);
			bullets_two_sixteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_sixteen.gameObject,normalBulletZ);
			
			_fireOffset.x = 70;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_seventeen=GameUpdate.gamePool.InitializePlaneTwoBulletTwoFlip(m_transform.position + _fireOffset);
			bullets_two_seventeen.transform.parent=buttleParent;
			bullets_two_seventeen.transform.localEulerAngles = new Vector3 (0, 0, -6);
			bullets_two_seventeen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_seventeen.gameObject,normalBulletZ);
			
			_fireOffset.x = 80;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_eighteen=GameUpdate.gamePool.InitializePlaneTwoBulletTwoFlip(m_transform.position + _fireOffset);
			bullets_two_eighteen.transform.parent=buttleParent;
			bullets_two_eighteen.transform.localEulerAngles = new Vector3 (0, 0, -9);
			bullets_two_eighteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_eighteen.gameObject,normalBulletZ);
			break;
		case 3:
			// Level 3 fires four tilted shots per side (3 to 12 degrees) and one straight centre
			// shot.
			_fireOffset.x = -50;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// Level 3 uses unflipped BulletThree for all nine bullets. The sign of the angle alone
			// mirrors the two sides, whereas levels 0 to 2 also switch to Flip prefabs.
			HeroBulletInf bullets_two_nineteen=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_nineteen.transform.parent=buttleParent;
			// Each step outward adds 10 to x and 3 degrees to the tilt. Example: -50 gets 3, -60
			// gets 6, -70 gets 9 and -80 gets 12.
			bullets_two_nineteen.transform.localEulerAngles = new Vector3 (0, 0, 3);
			bullets_two_nineteen.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_nineteen.gameObject,normalBulletZ);
			
			_fireOffset.x = -60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twenty=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twenty.transform.parent=buttleParent;
			bullets_two_twenty.transform.localEulerAngles = new Vector3 (0, 0, 6);
			bullets_two_twenty.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twenty.gameObject,normalBulletZ);
			
			_fireOffset.x = -70;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twentyOne=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twentyOne.transform.parent=buttleParent;
			bullets_two_twentyOne.transform.localEulerAngles = new Vector3 (0, 0, 9);
			bullets_two_twentyOne.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyOne.gameObject,normalBulletZ);
			
			_fireOffset.x = -80;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twentyTwo=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twentyTwo.transform.parent=buttleParent;
			bullets_two_twentyTwo.transform.localEulerAngles = new Vector3 (0, 0, 12);
			bullets_two_twentyTwo.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyTwo.gameObject,normalBulletZ);

			_fireOffset.x = 0;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The centre bullet is the only BulletSix in this fighter's patterns. It is also the
			// only level 3 bullet whose angle is not set.
			HeroBulletInf bullets_two_twentyThree=GameUpdate.gamePool.InitializePlaneTwoBulletSix(m_transform.position + _fireOffset);
			bullets_two_twentyThree.transform.parent=buttleParent;
			bullets_two_twentyThree.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyThree.gameObject,normalBulletZ);

			_fireOffset.x = 50;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// The right side mirrors the left exactly, at +50 to +80 with -3 to -12 degrees, and
			// uses the same prefab.
			HeroBulletInf bullets_two_twentyFour=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twentyFour.transform.parent=buttleParent;
			bullets_two_twentyFour.transform.localEulerAngles = new Vector3 (0, 0, -3);
			bullets_two_twentyFour.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyFour.gameObject,normalBulletZ);
			
			_fireOffset.x = 60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twentyFive=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twentyFive.transform.parent=buttleParent;
			bullets_two_twentyFive.transform.localEulerAngles = new Vector3 (0, 0, -6);
			bullets_two_twentyFive.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyFive.gameObject,normalBulletZ);
			
			_fireOffset.x = 70;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twentySix=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twentySix.transform.parent=buttleParent;
			bullets_two_twentySix.transform.localEulerAngles = new Vector3 (0, 0, -9);
			bullets_two_twentySix.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentySix.gameObject,normalBulletZ);
			
			_fireOffset.x = 80;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twentySeven=GameUpdate.gamePool.InitializePlaneTwoBulletThree(m_transform.position + _fireOffset);
			bullets_two_twentySeven.transform.parent=buttleParent;
			bullets_two_twentySeven.transform.localEulerAngles = new Vector3 (0, 0, -12);
			bullets_two_twentySeven.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentySeven.gameObject,normalBulletZ);

			break;
		case 4:
			// Level 4 fires three tilted shots per side (3, 6 and 9 degrees) with no centre shot.
			_fireOffset.x = -60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// Level 4 drops the centre shot and the ±50 pair from level 3. It keeps ±60, ±70 and
			// ±80, all as BulletSeven.
			HeroBulletInf bullets_two_twentyEight=GameUpdate.gamePool.InitializePlaneTwoBulletSeven(m_transform.position + _fireOffset);
			bullets_two_twentyEight.transform.parent=buttleParent;
			bullets_two_twentyEight.transform.localEulerAngles = new Vector3 (0, 0, 3);
			bullets_two_twentyEight.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyEight.gameObject,normalBulletZ);
			
			_fireOffset.x = -70;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_twentyNine=GameUpdate.gamePool.InitializePlaneTwoBulletSeven(m_transform.position + _fireOffset);
			bullets_two_twentyNine.transform.parent=buttleParent;
			bullets_two_twentyNine.transform.localEulerAngles = new Vector3 (0, 0, 6);
			bullets_two_twentyNine.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_twentyNine.gameObject,normalBulletZ);
			
			_fireOffset.x = -80;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_thirty=GameUpdate.gamePool.InitializePlaneTwoBulletSeven(m_transform.position + _fireOffset);
			bullets_two_thirty.transform.parent=buttleParent;
			bullets_two_thirty.transform.localEulerAngles = new Vector3 (0, 0, 9);
			bullets_two_thirty.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_thirty.gameObject,normalBulletZ);
			
			_fireOffset.x = 60;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			// BulletSeven is used unflipped on the right as well, and the negative angles mirror
			// the left side.
			HeroBulletInf bullets_two_thirtyOne=GameUpdate.gamePool.InitializePlaneTwoBulletSeven(m_transform.position + _fireOffset);
			bullets_two_thirtyOne.transform.parent=buttleParent;
			bullets_two_thirtyOne.transform.localEulerAngles = new Vector3 (0, 0, -3);
			bullets_two_thirtyOne.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_thirtyOne.gameObject,normalBulletZ);
			
			_fireOffset.x = 70;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_thirtyTwo=GameUpdate.gamePool.InitializePlaneTwoBulletSeven(m_transform.position + _fireOffset);
			bullets_two_thirtyTwo.transform.parent=buttleParent;
			bullets_two_thirtyTwo.transform.localEulerAngles = new Vector3 (0, 0, -6);
			bullets_two_thirtyTwo.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_thirtyTwo.gameObject,normalBulletZ);
			
			_fireOffset.x = 80;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_thirtyThree=GameUpdate.gamePool.InitializePlaneTwoBulletSeven(m_transform.position + _fireOffset);
			bullets_two_thirtyThree.transform.parent=buttleParent;
			bullets_two_thirtyThree.transform.localEulerAngles = new Vector3 (0, 0, -9);
			bullets_two_thirtyThree.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_thirtyThree.gameObject,normalBulletZ);
			break;
		}
	}
	//战机第三代 子弹开火方式
	private void PlaneThreeSuperFire(int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// Each spawn below is parented and tagged but gets no SetBulletZ call, unlike the normal
		// patterns for the same fighter.
		switch (fireLevel) {
		// Levels 0 and 1 fire nothing.
		case 0:
			break;
		case 1:
			break;
		case 2:
			// Level 2 and level 3 spawn the same single BulletOne, 50 ahead at the centre.
			_fireOffset.x = 0;
			_fireOffset.y = 50;
			_fireOffset.z = 0;
			// The super bullets here are given no depth, so they keep whatever the pool set on them.
			HeroBulletInf bullets_three_one_super=GameUpdate.gamePool.InitializePlaneThreeBulletOne(m_transform.position + _fireOffset);
			bullets_three_one_super.transform.parent=buttleParent;
			bullets_three_one_super.getScriptObj().ownerType=ownerType;
			break;
		case 3:
			_fireOffset.x = 0;
			_fireOffset.y = 50;
			_fireOffset.z = 0;
			// This block is identical to level 2 apart from the variable name, so levels 2 and 3
			// give the same super shot.
			HeroBulletInf bullets_three_two_super=GameUpdate.gamePool.InitializePlaneThreeBulletOne(m_transform.position + _fireOffset);
			bullets_three_two_super.transform.parent=buttleParent;
			bullets_three_two_super.getScriptObj().ownerType=ownerType;
			break;
		case 4:
			_fireOffset.x = 0;
			_fireOffset.y = 50;
			_fireOffset.z = 0;
			// Level 4 swaps in BulletTwo at the same point. The isLeft and bulletAngelIndex fields
			// are not set on any super bullet, unlike the normal shots.
			HeroBulletInf bullets_three_two=GameUpdate.gamePool.InitializePlaneThreeBulletTwo(m_transform.position + _fireOffset);
			bullets_three_two.transform.parent=buttleParent;
			bullets_three_two.getScriptObj().ownerType=ownerType;
			break;
		}
	}
	//战机第三代 子弹开火方式
	private void PlaneThreeFire(int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		switch (fireLevel) {
		case 0:
			_fireOffset.x = 0;
			_fireOffset.y = 50;
			_fireOffset.z = 0;
			// Level 0 is a single BulletThree at the centre, 50 ahead. The higher levels use
			// BulletThreeTwo for levels 1 and 2, BulletThreeThree for 3 and BulletFour for 4.
			HeroBulletInf bullets_three_one=GameUpdate.gamePool.InitializePlaneThreeBulletThree(m_transform.position + _fireOffset);
			bullets_three_one.transform.parent=buttleParent;
			bullets_three_one.getScriptObj().ownerType=ownerType;
			// isLeft is set to true for the bullet on the positive-x side. In levels 1 to 4 the
			// negative-x bullets get false.
			bullets_three_one.getScriptObj().isLeft=true;
			// Each level-0 to level-4 bullet of this type starts at angle index 0.
			bullets_three_one.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_one.gameObject,normalBulletZ);

			break;
		case 1:
			// From level 1 upward, bullets spawn 100 ahead instead of 50.
			_fireOffset.x = -50;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_three=GameUpdate.gamePool.InitializePlaneThreeBulletThreeTwo(m_transform.position + _fireOffset);
			bullets_three_three.transform.parent=buttleParent;
			bullets_three_three.getScriptObj().ownerType=ownerType;
			// false marks the negative-x bullet and its positive-x twin below gets true. Every
			// level from 1 to 4 keeps this pairing.
			bullets_three_three.getScriptObj().isLeft=false;
			bullets_three_three.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_three.gameObject,normalBulletZ);
			
			_fireOffset.x = 50;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_four=GameUpdate.gamePool.InitializePlaneThreeBulletThreeTwo(m_transform.position + _fireOffset);
			bullets_three_four.transform.parent=buttleParent;
			bullets_three_four.getScriptObj().ownerType=ownerType;
			bullets_three_four.getScriptObj().isLeft=true;
			bullets_three_four.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_four.gameObject,normalBulletZ);
			break;
		case 2:
			// Level 2 keeps the prefab and the forward distance from level 1 and only widens the
			// pair from ±50 to ±70.
			_fireOffset.x = -70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_five=GameUpdate.gamePool.InitializePlaneThreeBulletThreeTwo(m_transform.position + _fireOffset);
			bullets_three_five.transform.parent=buttleParent;
			bullets_three_five.getScriptObj().ownerType=ownerType;
			bullets_three_five.getScriptObj().isLeft=false;
			bullets_three_five.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_five.gameObject,normalBulletZ);

			_fireOffset.x = 70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_six=GameUpdate.gamePool.InitializePlaneThreeBulletThreeTwo(m_transform.position + _fireOffset);
			bullets_three_six.transform.parent=buttleParent;
			bullets_three_six.getScriptObj().ownerType=ownerType;
			bullets_three_six.getScriptObj().isLeft=true;
			bullets_three_six.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_six.gameObject,normalBulletZ);
			break;
		case 3:
			_fireOffset.x = -70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			// Level 3 spawns four bullets: a straight one and a 15 degree one at -70, then a
			// straight one and a -15 degree one at +70.
			HeroBulletInf bullets_three_seven=GameUpdate.gamePool.InitializePlaneThreeBulletThreeThree(m_transform.position + _fireOffset);
			bullets_three_seven.transform.parent=buttleParent;
			bullets_three_seven.getScriptObj().ownerType=ownerType;
			bullets_three_seven.getScriptObj().isLeft=false;
			bullets_three_seven.getScriptObj().bulletAngelIndex=0;
			// The straight bullet at each spawn point sets no angle. Only the second bullet of
			// each pair gets its tilt.
			SetBulletZ(bullets_three_seven.gameObject,normalBulletZ);
			
			_fireOffset.x = -70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_eight=GameUpdate.gamePool.InitializePlaneThreeBulletThreeThree(m_transform.position + _fireOffset);
			bullets_three_eight.transform.parent=buttleParent;
			// This is the second bullet at the same -70 spawn point. The only difference is a 15
			// degree tilt, which makes the pair fan out from one spot.
			bullets_three_eight.getScriptObj().transform.localEulerAngles=new Vector3(0,0,15);
			bullets_three_eight.getScriptObj().ownerType=ownerType;
			bullets_three_eight.getScriptObj().isLeft=false;
			bullets_three_eight.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_eight.gameObject,normalBulletZ);

			_fireOffset.x = 70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_nine=GameUpdate.gamePool.InitializePlaneThreeBulletThreeThree(m_transform.position + _fireOffset);
			bullets_three_nine.transform.parent=buttleParent;
			bullets_three_nine.getScriptObj().ownerType=ownerType;
			bullets_three_nine.getScriptObj().isLeft=true;
			bullets_three_nine.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_nine.gameObject,normalBulletZ);

			_fireOffset.x = 70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_ten=GameUpdate.gamePool.InitializePlaneThreeBulletThreeThree(m_transform.position + _fireOffset);
			bullets_three_ten.transform.parent=buttleParent;
			// This mirrors the left pair. It uses the same +70 point as the bullet above, tilted
			// by -15.
			bullets_three_ten.getScriptObj().transform.localEulerAngles=new Vector3(0,0,-15);
			bullets_three_ten.getScriptObj().ownerType=ownerType;
			bullets_three_ten.getScriptObj().isLeft=true;
			bullets_three_ten.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_ten.gameObject,normalBulletZ);
			break;
		case 4:
			// Level 4 uses the level 3 layout with a different prefab.
			_fireOffset.x = -70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_four_four=GameUpdate.gamePool.InitializePlaneThreeBulletFour(m_transform.position + _fireOffset);
			bullets_three_four_four.transform.parent=buttleParent;
			bullets_three_four_four.getScriptObj().ownerType=ownerType;
			bullets_three_four_four.getScriptObj().isLeft=false;
			bullets_three_four_four.getScriptObj().bulletAngelIndex=0;
			// As in level 3, only the second bullet at each spawn point is tilted. The straight
			// ones keep whatever angle they already have.
			SetBulletZ(bullets_three_four_four.gameObject,normalBulletZ);
			
			_fireOffset.x = -70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_four_five=GameUpdate.gamePool.InitializePlaneThreeBulletFour(m_transform.position + _fireOffset);
			bullets_three_four_five.transform.parent=buttleParent;
			bullets_three_four_five.getScriptObj().transform.localEulerAngles=new Vector3(0,0,15);
			bullets_three_four_five.getScriptObj().ownerType=ownerType;
			bullets_three_four_five.getScriptObj().isLeft=false;
			bullets_three_four_five.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_four_five.gameObject,normalBulletZ);
			
			_fireOffset.x = 70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_four_six=GameUpdate.gamePool.InitializePlaneThreeBulletFour(m_transform.position + _fireOffset);
			bullets_three_four_six.transform.parent=buttleParent;
			bullets_three_four_six.getScriptObj().ownerType=ownerType;
			bullets_three_four_six.getScriptObj().isLeft=true;
			bullets_three_four_six.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_four_six.gameObject,normalBulletZ);

			_fireOffset.x = 70;
			_fireOffset.y = 100;
			_fireOffset.z = 0;
			HeroBulletInf bullets_three_four_seven=GameUpdate.gamePool.InitializePlaneThreeBulletFour(m_transform.position + _fireOffset);
			bullets_three_four_seven.transform.parent=buttleParent;
			bullets_three_four_seven.getScriptObj().transform.localEulerAngles=new Vector3(0,0,-15);
			bullets_three_four_seven.getScriptObj().ownerType=ownerType;
			bullets_three_four_seven.getScriptObj().isLeft=true;
			bullets_three_four_seven.getScriptObj().bulletAngelIndex=0;
			SetBulletZ(bullets_three_four_seven.gameObject,normalBulletZ);
			break;
		}
	}


	//战机第二代 子弹开火方式
	private void PlaneTwoFireSuper(int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// fireLevel is the only input checked. The type was already fixed to the second fighter by
		// firePlaneSuper.
		switch (fireLevel) {
		// Only level 4 has a super shot. Any other level spawns nothing.
		case 4:
			// The super pair spawns at ±40 and 65 ahead, the same points as the level 2 straight
			// shots. Both use one unflipped prefab with no tilt.
			_fireOffset.x = -40;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_super_left=GameUpdate.gamePool.InitializePlaneTwoSuperBullet(m_transform.position + _fireOffset);
			bullets_two_super_left.transform.parent=buttleParent;
			bullets_two_super_left.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_super_left.gameObject,normalBulletZ);

			_fireOffset.x = 40;
			_fireOffset.y = 65;
			_fireOffset.z = 0;
			HeroBulletInf bullets_two_super_right=GameUpdate.gamePool.InitializePlaneTwoSuperBullet(m_transform.position + _fireOffset);
			bullets_two_super_right.transform.parent=buttleParent;
			bullets_two_super_right.getScriptObj().ownerType=ownerType;
			SetBulletZ(bullets_two_super_right.gameObject,normalBulletZ);

			break;
		}
	}

	//---------------------------炮台开火电机--------------------------//
	//1代炮台开火方式
	private void TurretOneFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// All levels share one three-bullet pattern spawned at the turret's position.
		switch (fireLevel) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			// Turret bullets are requested at the turret's own position with no offset. No turret
			// method reads or writes _fireOffset, so turret calls leave it as the last fighter
			// call set it.
			HeroBulletInf bullets_one_one=GameUpdate.gamePool.InitializePlaneOneTurretBullet(m_transform.position);
			// isLeft comes from the caller and is copied onto all three bullets unchanged. It is
			// set before the owner type and before parenting.
			bullets_one_one.getScriptObj().isLeft=isLeft;
			// The three turret bullets start at the same point and differ only in cutNum: 15, 20
			// and 25.
			bullets_one_one.getScriptObj().cutNum=15;
			bullets_one_one.getScriptObj().ownerType=ownerType;
			bullets_one_one.transform.parent=buttleParent;
			// Turret bullets set z directly instead of calling SetBulletZ. Parenting happens
			// before this line, and the world position written here is kept after reparenting.
			bullets_one_one.transform.position=new Vector3(bullets_one_one.transform.position.x,bullets_one_one.transform.position.y,turrentBulletZ);
				
			// The second bullet repeats the first block with cutNum 20. Its depth is also
			// rewritten after parenting.
			HeroBulletInf bullets_one_two=GameUpdate.gamePool.InitializePlaneOneTurretBullet(m_transform.position);
			bullets_one_two.getScriptObj().isLeft=isLeft;
			bullets_one_two.getScriptObj().cutNum=20;
			bullets_one_two.getScriptObj().ownerType=ownerType;
			bullets_one_two.transform.parent=buttleParent;
			bullets_one_two.transform.position=new Vector3(bullets_one_two.transform.position.x,bullets_one_two.transform.position.y,turrentBulletZ);

			HeroBulletInf bullets_one_three=GameUpdate.gamePool.InitializePlaneOneTurretBullet(m_transform.position);
			bullets_one_three.getScriptObj().isLeft=isLeft;
			bullets_one_three.getScriptObj().cutNum=25;
			bullets_one_three.getScriptObj().ownerType=ownerType;
			bullets_one_three.transform.parent=buttleParent;
			bullets_one_three.transform.position=new Vector3(bullets_one_three.transform.position.x,bullets_one_three.transform.position.y,turrentBulletZ);
			break;
		}
	}

	//2代炮台 开火方式
	private void TurretTwoFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// As with the first turret, levels 0 to 4 share one pattern, and any other level spawns
		// nothing.
		switch (fireLevel) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			// These bullets are not reparented, so they stay wherever the pool puts them.
			HeroBulletInf bullets_two_one=GameUpdate.gamePool.InitializePlaneTwoTurretBullet(m_transform.position);
			bullets_two_one.getScriptObj().isLeft=isLeft;
			// The three bullets differ only in cutNum: 15, 17 and 19.
			bullets_two_one.getScriptObj().cutNum=15;
			bullets_two_one.getScriptObj().ownerType=ownerType;
			// The depth is written in world space in the same way as the first turret, even though
			// no parent is assigned.
			bullets_two_one.transform.position=new Vector3(bullets_two_one.transform.position.x,bullets_two_one.transform.position.y,turrentBulletZ);
			// The second and third bullets repeat the first with cutNum 17 and 19. The gaps of 2
			// are narrower than the gaps of 5 used by the first turret.
			HeroBulletInf bullets_two_two=GameUpdate.gamePool.InitializePlaneTwoTurretBullet(m_transform.position);
			bullets_two_two.getScriptObj().isLeft=isLeft;
			bullets_two_two.getScriptObj().cutNum=17;
			bullets_two_two.getScriptObj().ownerType=ownerType;
			bullets_two_two.transform.position=new Vector3(bullets_two_two.transform.position.x,bullets_two_two.transform.position.y,turrentBulletZ);
			HeroBulletInf bullets_two_three=GameUpdate.gamePool.InitializePlaneTwoTurretBullet(m_transform.position);
			bullets_two_three.getScriptObj().isLeft=isLeft;
			bullets_two_three.getScriptObj().cutNum=19;
			bullets_two_three.getScriptObj().ownerType=ownerType;
			bullets_two_three.transform.position=new Vector3(bullets_two_three.transform.position.x,bullets_two_three.transform.position.y,turrentBulletZ);
			break;
		}
	}

	//3代炮台 开火方式
	private void TurretThreeFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// Sign used to mirror the fan. With isLeft each bullet is rotated by +35, +45 or +55
		// degrees and shifted right by +30, +60 or +90. Otherwise the angles and the shifts are
		// negated.
		int leftFlag=0;

		// Example: with isLeft false, leftFlag is -1. The bullets rotate -35, -45 and -55 degrees
		// and shift to x -30, -60 and -90 from the turret.
		if (isLeft) {
			leftFlag=1;
		} else {
			leftFlag=-1;
		}

		// All five levels run the same fan, so fireLevel only decides whether anything spawns at
		// all.
		switch (fireLevel) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			HeroBulletInf bullets_three_five_left=GameUpdate.gamePool.InitializePlaneThreeTurretBullet(m_transform.position);
			// The rotation is set before the shift, which only moves the position and leaves the
			// angle as it is.
			bullets_three_five_left.transform.localEulerAngles = new Vector3 (0, 0, leftFlag*35);
			// The shift is added after the pool places the bullet at the turret's position. The z
			// value is then replaced further down, so only x moves.
			bullets_three_five_left.transform.position += new Vector3 (leftFlag*30, 0, 0);
			bullets_three_five_left.getScriptObj().isLeft=isLeft;
			// cutNum rises with the angle: 6 at 35 degrees, 7 at 45 and 8 at 55.
			bullets_three_five_left.getScriptObj().cutNum=6;
			// SetChangeAngle takes the unsigned angle, while the rotation on the line above
			// carries the side sign.
			bullets_three_five_left.getScriptObj().SetChangeAngle(35);
			bullets_three_five_left.getScriptObj().ownerType=ownerType;
			// Depth is applied last, after the sideways shift, so the shift cannot disturb it.
			// Turret bullets are always set to turrentBulletZ.
			bullets_three_five_left.transform.position=new Vector3(bullets_three_five_left.transform.position.x,bullets_three_five_left.transform.position.y,turrentBulletZ);
				
			// The three bullets all go to the side chosen by leftFlag. Each one starts further out
			// and is rotated more steeply than the last. Example: a turret at x 200 with isLeft
			// true gives x 230, 260 and 290.
			HeroBulletInf bullets_three_five_right=GameUpdate.gamePool.InitializePlaneThreeTurretBullet(m_transform.position);
			bullets_three_five_right.transform.localEulerAngles = new Vector3 (0, 0, leftFlag*45);
			bullets_three_five_right.transform.position += new Vector3 (leftFlag*60, 0, 0);
			bullets_three_five_right.getScriptObj().isLeft=isLeft;
			bullets_three_five_right.getScriptObj().cutNum=7;
			bullets_three_five_right.getScriptObj().SetChangeAngle(45);
			bullets_three_five_right.getScriptObj().ownerType=ownerType;
			bullets_three_five_right.transform.position=new Vector3(bullets_three_five_right.transform.position.x,bullets_three_five_right.transform.position.y,turrentBulletZ);
				
				
			HeroBulletInf bullets_three_five_up=GameUpdate.gamePool.InitializePlaneThreeTurretBullet(m_transform.position);
			bullets_three_five_up.transform.localEulerAngles = new Vector3 (0, 0, leftFlag*55);
			bullets_three_five_up.transform.position += new Vector3 (leftFlag*90, 0, 0);
			bullets_three_five_up.getScriptObj().isLeft=isLeft;
			bullets_three_five_up.getScriptObj().cutNum=8;
			bullets_three_five_up.getScriptObj().SetChangeAngle(55);
			bullets_three_five_up.getScriptObj().ownerType=ownerType;
			bullets_three_five_up.transform.position=new Vector3(bullets_three_five_up.transform.position.x,bullets_three_five_up.transform.position.y,turrentBulletZ);
			break;
		}
	}
	//小飞机第一代 开火方式 
	private void OneSmallPlaneFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// The incoming level is overwritten here, so every call fires the same three rockets
		// whatever level the caller passes.
		fireLevel = 2;
		switch (fireLevel) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			// Rockets are requested at the wing plane's position with no offset. They are parented
			// before their rotation is set, so the zero angle is relative to buttleParent.
			HeroBulletInf bullets_small_one_one=GameUpdate.gamePool.InitializeSmallPlaneOneBullet(m_transform.position);
			bullets_small_one_one.transform.parent=buttleParent;
			// The rotation is reset because pooled objects can come back with the angle from their
			// last use.
			bullets_small_one_one.transform.localEulerAngles = new Vector3 (0, 0, 0);
			// All three rockets start at the wing plane's position and differ only in moveMax (15,
			// 20, 25) and rocketAddSpddeNum (50, 100, 150).
			bullets_small_one_one.getScriptObj().isLeft=isLeft;
			bullets_small_one_one.getScriptObj().moveMax=15;
			bullets_small_one_one.getScriptObj().ownerType=ownerType;
			bullets_small_one_one.getScriptObj().rocketAddSpddeNum=50;
			// rocketZ is 500, the largest of the three depths, compared with 400 for fighter
			// bullets and -210 for turret bullets.
			SetBulletZ(bullets_small_one_one.gameObject,rocketZ);

			// The second and third rockets repeat the first block. Only moveMax and
			// rocketAddSpddeNum rise by 5 and 50 each time.
			HeroBulletInf bullets_small_one_two=GameUpdate.gamePool.InitializeSmallPlaneOneBullet(m_transform.position);
			bullets_small_one_two.transform.parent=buttleParent;
			bullets_small_one_two.transform.localEulerAngles = new Vector3 (0, 0, 0);
			bullets_small_one_two.getScriptObj().isLeft=isLeft;
			bullets_small_one_two.getScriptObj().moveMax=20;
			bullets_small_one_two.getScriptObj().ownerType=ownerType;
			bullets_small_one_two.getScriptObj().rocketAddSpddeNum=100;
			SetBulletZ(bullets_small_one_two.gameObject,rocketZ);
			
			HeroBulletInf bullets_small_one_three=GameUpdate.gamePool.InitializeSmallPlaneOneBullet(m_transform.position);
			bullets_small_one_three.transform.parent=buttleParent;
			bullets_small_one_three.transform.localEulerAngles = new Vector3 (0, 0, 0);
			bullets_small_one_three.getScriptObj().isLeft=isLeft;
			bullets_small_one_three.getScriptObj().moveMax=25;
			bullets_small_one_three.getScriptObj().ownerType=ownerType;
			bullets_small_one_three.getScriptObj().rocketAddSpddeNum=150;
			SetBulletZ(bullets_small_one_three.gameObject,rocketZ);

			break;
		}
	}
	//小飞机第二代 开火方式 
	private void TwoSmallPlaneFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		switch (fireLevel) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:

			// One bullet per call at the wing plane's position, whatever the level.
			HeroBulletInf bullets_small_two_one=GameUpdate.gamePool.InitializeSmallPlaneTwoBullet(m_transform.position);
			// Parenting comes before SetBulletZ here as well, so the depth of 400 is a world
			// value.
			bullets_small_two_one.transform.parent=buttleParent;
			SetBulletZ(bullets_small_two_one.gameObject,normalBulletZ);
			// The owner type is set after the depth here, the reverse of the fighter blocks. The
			// order does not matter because SetBulletZ touches only the transform.
			bullets_small_two_one.getScriptObj().ownerType=ownerType;
			break;
		}
	}

	//小飞机第三代 开火方式 
	private void ThreeSmallPlaneFire(bool isLeft,int fireLevel,Buttle_Owner_Type ownerType,float angel,Transform m_transform,Transform buttleParent,float[] angleArray){
		// This type fires nothing at any level.
		switch (fireLevel) {
		// A call returns without touching the pool, buttleParent or the scratch vectors, so it has
		// no side effects for any level.
		case 0:
			break;

		case 1:
			break;

		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		}
	}

}
