/*
 * Builds and holds object pools for hero planes, hero bullets, enemy bullets, hit and death
 * effects, pickups, bombs and sound objects, so these can be reused instead of created during
 * play. Awake calls load, which creates each pool from a prefab assigned in the Inspector,
 * prepopulates it, and stores the string that PrePopulate returns as that pool's name key. Callers
 * take instances through the Initialize methods and return them through the Kill methods or the
 * Recycle methods, which compare an object's name with the stored keys to find the owning pool.
 * The three array-backed groups keep a pool array and a name array aligned by index: their spawn
 * lookups match by substring, while their recycle lookups need the whole name. The pool fields
 * stay null until load has run, so nothing may spawn before this component's Awake.
 */
using System;
using UnityEngine;
/// <summary>
/// Each pooled kind follows the same four-field pattern: a public prefab set in the Inspector, a
/// private pool built from it in load, a capacity, and a name key filled from PrePopulate. Adding a
/// kind means adding all four, a pair of lines in load, Initialize and Kill methods, and a branch
/// in the matching Recycle chain.
/// </summary>
public class GamePool : MonoBehaviour
{

	/// <summary>
	/// Prefab for the first hero plane. load passes it to a GameObjectPool with capacity 1 and
	/// prepopulates that one instance.
	/// </summary>
	public GameObject heroOnePlaneTarget;
	/// <summary>
	/// Filled in load. Until then it is null, and InitializeHeroPlaneOne or KillHeroPlaneOne would
	/// throw NullReferenceException.
	/// </summary>
	private GameObjectPool heroOnePlanePool;
	/// <summary>
	/// The three hero plane pools are not divided by POOL_X and always hold exactly one instance
	/// each.
	/// </summary>
	private uint heroOnePlanePoolMax = 1;
	/// <summary>
	/// Replaced in load by the name PrePopulate returns. RecyclePoolObj tests it with Equals to
	/// send a returned plane back to heroOnePlanePool.
	/// </summary>
	private string heroOnePlaneTargetName = String.Empty;

	/// <summary>
	/// Second hero plane. It has the same one-instance pool, and its own name key is checked in
	/// RecyclePoolObj right after the first plane's.
	/// </summary>
	public GameObject heroTwoPlaneTarget;
	private GameObjectPool heroTwoPlanePool;
	private uint heroTwoPlanePoolMax = 1;
	private string heroTwoPlaneTargetName = String.Empty;

	/// <summary>
	/// Third hero plane, built and recycled the same way as the other two.
	/// </summary>
	public GameObject heroThreePlaneTarget;
	private GameObjectPool heroThreePlanePool;
	private uint heroThreePlanePoolMax = 1;
	private string heroThreePlaneTargetName = String.Empty;

	/// <summary>
	/// First of the hero bullet groups. They use HeroBulletPool, and RecycleHeroBulletPoolObj
	/// returns them by name rather than RecyclePoolObj.
	/// </summary>
	public GameObject  plane_one_bullet01_target;
	private HeroBulletPool plane_one_bullet01_pool;
	/// <summary>
	/// With POOL_X at 2 this is 100 / 2 = 50 bullets. The same value is passed to the constructor
	/// and to PrePopulate in load.
	/// </summary>
	private uint plane_one_bullet01_max = 100/ POOL_X;
	private string plane_one_bullet01_name = String.Empty;

	public GameObject plane_one_bullet02_target;
	private HeroBulletPool plane_one_bullet02_pool;
	private uint plane_one_bullet02_max = 100/ POOL_X;
	private string plane_one_bullet02_name = String.Empty;

	public GameObject plane_one_bullet03_target;
	private HeroBulletPool plane_one_bullet03_pool;
	private uint plane_one_bullet03_max = 100/ POOL_X;
	private string plane_one_bullet03_name = String.Empty;

	public GameObject plane_one_bullet04_target;
	private HeroBulletPool plane_one_bullet04_pool;
	private uint plane_one_bullet04_max = 100/ POOL_X;
	private string plane_one_bullet04_name = String.Empty;

	public GameObject plane_one_bullet05_target;
	private HeroBulletPool plane_one_bullet05_pool;
	private uint plane_one_bullet05_max = 100/ POOL_X;
	private string plane_one_bullet05_name = String.Empty;

	/// <summary>
	/// Two super-bullet pools for the first plane. The one ending in 1 is served by the Flip spawn
	/// and kill methods.
	/// </summary>
	public GameObject plane_one_super_bullet_target;
	private HeroBulletPool plane_one_super_bullet_pool;
	private uint plane_one_super_bullet_max = 100/ POOL_X;
	private string plane_one_super_bullet_name = String.Empty;

	public GameObject plane_one_super_bullet1_target;
	private HeroBulletPool plane_one_super_bullet1_pool;
	private uint plane_one_super_bullet1_max = 100/ POOL_X;
	private string plane_one_super_bullet1_name = String.Empty;

	/// <summary>
	/// Turret bullets for the first plane. The name field here is
	/// heroPlaneOneTurretBulletTargetName, and that field is what RecycleHeroBulletPoolObj compares
	/// against.
	/// </summary>
	public GameObject planeOneTurretBulletTarget;
	private HeroBulletPool planeOneTurretBulletPool;
	private uint planeOneTurretBulletPoolMax = 100/ POOL_X;
	private string heroPlaneOneTurretBulletTargetName = String.Empty;

	/// <summary>
	/// Bullet pools for the second hero plane, 50 instances each with POOL_X at 2.
	/// </summary>
	public GameObject plane_two_bullet01_target;
	private HeroBulletPool plane_two_bullet01_pool;
	private uint plane_two_bullet01_max = 100/ POOL_X;
	private string plane_two_bullet01_name = String.Empty;


	public GameObject plane_two_bullet02_target;
	private HeroBulletPool plane_two_bullet02_pool;
	private uint plane_two_bullet02_max = 100/ POOL_X;
	private string plane_two_bullet02_name = String.Empty;

	public GameObject plane_two_bullet03_target;
	private HeroBulletPool plane_two_bullet03_pool;
	private uint plane_two_bullet03_max = 100/ POOL_X;
	private string plane_two_bullet03_name = String.Empty;

	public GameObject plane_two_bullet04_target;
	private HeroBulletPool plane_two_bullet04_pool;
	private uint plane_two_bullet04_max = 100/ POOL_X;
	private string plane_two_bullet04_name = String.Empty;

	public GameObject plane_two_bullet05_target;
	private HeroBulletPool plane_two_bullet05_pool;
	private uint plane_two_bullet05_max = 100/ POOL_X;
	private string plane_two_bullet05_name = String.Empty;

	/// <summary>
	/// The 021, 041 and 051 pools are reached through InitializePlaneTwoBulletTwoFlip, FourFlip and
	/// FiveFlip and the matching Kill methods. They are separate pools from 02, 04 and 05.
	/// </summary>
	public GameObject plane_two_bullet021_target;
	private HeroBulletPool plane_two_bullet021_pool;
	private uint plane_two_bullet021_max = 100/ POOL_X;
	private string plane_two_bullet021_name = String.Empty;

	public GameObject plane_two_bullet041_target;
	private HeroBulletPool plane_two_bullet041_pool;
	private uint plane_two_bullet041_max = 100/ POOL_X;
	private string plane_two_bullet041_name = String.Empty;

	public GameObject plane_two_bullet051_target;
	private HeroBulletPool plane_two_bullet051_pool;
	private uint plane_two_bullet051_max = 100/ POOL_X;
	private string plane_two_bullet051_name = String.Empty;

	public GameObject plane_two_bullet06_target;
	private HeroBulletPool plane_two_bullet06_pool;
	private uint plane_two_bullet06_max = 100/ POOL_X;
	private string plane_two_bullet06_name = String.Empty;

	public GameObject plane_two_bullet07_target;
	private HeroBulletPool plane_two_bullet07_pool;
	private uint plane_two_bullet07_max = 100/ POOL_X;
	private string plane_two_bullet07_name = String.Empty;

	public GameObject plane_two_super_bullet_target;
	private HeroBulletPool plane_two_super_bullet_pool;
	private uint plane_two_super_bullet_max = 100/ POOL_X;
	private string plane_two_super_bullet_name = String.Empty;

	/// <summary>
	/// Turret bullets for the second plane. They are spawned and killed by
	/// InitializePlaneTwoTurretBullet and KillPlaneTwoTurretBullet.
	/// </summary>
	public GameObject planeTwoTurretBulletTarget;
	private HeroBulletPool planeTwoTurretBulletPool;
	private uint planeTwoTurretBulletPoolMax = 100/ POOL_X;
	private string heroPlaneTwoTurretBulletTargetName = String.Empty;

	/// <summary>
	/// Bullet pools for the third hero plane. Their capacity fields end in _Max, but they are used
	/// the same way as the other bullet capacities.
	/// </summary>
	public GameObject plane_three_bullet01_target;
	private HeroBulletPool plane_three_bullet01_pool;
	private uint plane_three_bullet01_Max = 100/ POOL_X;
	private string plane_three_bullet01_name = String.Empty;

	public GameObject plane_three_bullet02_target;
	private HeroBulletPool plane_three_bullet02_pool;
	private uint plane_three_bullet02_Max = 100/ POOL_X;
	private string plane_three_bullet02_name = String.Empty;

	public GameObject plane_three_bullet03_target;
	private HeroBulletPool plane_three_bullet03_pool;
	private uint plane_three_bullet03_Max = 100/ POOL_X;
	private string plane_three_bullet03_name = String.Empty;

	/// <summary>
	/// The 032 and 033 pools are reached through the ThreeTwo and ThreeThree spawn and kill
	/// methods, separate from the 03 pool.
	/// </summary>
	public GameObject plane_three_bullet032_target;
	private HeroBulletPool plane_three_bullet032_pool;
	private uint plane_three_bullet032_Max = 100/ POOL_X;
	private string plane_three_bullet032_name = String.Empty;

	public GameObject plane_three_bullet033_target;
	private HeroBulletPool plane_three_bullet033_pool;
	private uint plane_three_bullet033_Max = 100/ POOL_X;
	private string plane_three_bullet033_name = String.Empty;

	public GameObject plane_three_bullet04_target;
	private HeroBulletPool plane_three_bullet04_pool;
	private uint plane_three_bullet04_Max = 100/ POOL_X;
	private string plane_three_bullet04_name = String.Empty;

	public GameObject planeThreeTurretBulletTarget;
	private HeroBulletPool planeThreeTurretBulletPool;
	private uint planeThreeTurretBulletPoolMax = 100/ POOL_X;
	private string heroPlaneThreeTurretBulletTargetName = String.Empty;

	/// <summary>
	/// Bullets for the three small planes. They share the RecycleHeroBulletPoolObj chain and are
	/// checked last in it.
	/// </summary>
	public GameObject smallPlaneOneBulletTarget;
	private HeroBulletPool smallPlaneOneBulletPool;
	private uint smallPlaneOneBulletPoolMax = 100/ POOL_X;
	private string smallPlaneOneBulletTargetName = String.Empty;

	public GameObject smallPlaneTwoBulletTarget;
	private HeroBulletPool smallPlaneTwoBulletPool;
	private uint smallPlaneTwoBulletPoolMax = 100/ POOL_X;
	private string smallPlaneTwoBulletTargetName = String.Empty;

	public GameObject smallPlaneThreeBulletTarget;
	private HeroBulletPool smallPlaneThreeBulletPool;
	private uint smallPlaneThreeBulletPoolMax = 100/ POOL_X;
	private string smallPlaneThreeBulletTargetName = String.Empty;

	/// <summary>
	/// Enemy hit effect. It is spawned with random jitter in InitializeEnemyHurtEffect, and its
	/// capacity is 100 / 2 = 50.
	/// </summary>
	public GameObject enemyHurtEffectTarget;
	private GameObjectPool enemyHurtEffectPool;
	private uint enemyHurtEffecttPoolMax = 100 / POOL_X;
	private string enemyHurtEffectTargetName = String.Empty;

	/// <summary>
	/// Hero hit effect with a capacity of 10 / 2 = 5, spawned exactly at the given point.
	/// </summary>
	public GameObject heroHurtEffectTarget;
	private GameObjectPool heroHurtEffectPool;
	private uint heroHurtEffecttPoolMax = 10 / POOL_X;
	private string heroHurtEffectTargetName = String.Empty;

	/// <summary>
	/// Laser effect with a capacity of 50. RecyclePoolObj checks its name first among the
	/// single-prefab pools.
	/// </summary>
	public GameObject laserOneEffectTarget;
	private GameObjectPool laserOneEffectPool;
	private uint laserOneEffectPoolMax = 100 / POOL_X;
	private string laserOneEffectTargetName = String.Empty;


	/// <summary>
	/// Pickup pools. RecyclePropsPoolObj returns them. Most have a capacity of 10 / 2 = 5, except
	/// normal money at 100 / 2 = 50 and gold money at 50 / 2 = 25.
	/// </summary>
	public GameObject gamePropsPowerTarget;
	private GameObjectPool gamePropsPowerPool;
	private uint gamePropsPowerPoolMax = 10 / POOL_X;
	private string gamePropsPowerTargetName = String.Empty;

	public GameObject gamePropsLifeTarget;
	private GameObjectPool gamePropsLifePool;
	private uint gamePropsLifePoolMax = 10 / POOL_X;
	private string gamePropsLifeTargetName = String.Empty;

	public GameObject gamePropsWingPlaneTarget;
	private GameObjectPool gamePropsWingPlanePool;
	private uint gamePropsWingPlanePoolMax = 10 / POOL_X;
	private string gamePropsWingPlaneTargetName = String.Empty;

	public GameObject gamePropsShieldTarget;
	private GameObjectPool gamePropsShieldPool;
	private uint gamePropsShieldPoolMax = 10 / POOL_X;
	private string gamePropsShieldTargetName = String.Empty;

	/// <summary>
	/// Capacity 50 with POOL_X at 2, ten times the other pickups.
	/// </summary>
	public GameObject gamePropsMoneyNormalTarget;
	private GameObjectPool gamePropsMoneyNormalPool;
	private uint gamePropsMoneyNormalPoolMax = 100 / POOL_X;
	private string gamePropsMoneyNormalTargetName = String.Empty;

	/// <summary>
	/// Capacity 25 with POOL_X at 2.
	/// </summary>
	public GameObject gamePropsMoneyGoldTarget;
	private GameObjectPool gamePropsMoneyGoldPool;
	private uint gamePropsMoneyGoldPoolMax = 50 / POOL_X;
	private string gamePropsMoneyGoldTargetName = String.Empty;

	public GameObject gamePropsBreakerTarget;
	private GameObjectPool gamePropsBreakerPool;
	private uint gamePropsBreakerPoolMax = 10 / POOL_X;
	private string gamePropsBreakerTargetName = String.Empty;

	/// <summary>
	/// Three independent bomb pools, each with its own prefab, key and Initialize/Kill pair.
	/// RecyclePoolObj tests them after the pickups.
	/// </summary>
	public  GameObject bombBulletTarget;
	private GameObjectPool bombBulletPool;
	/// <summary>
	/// 4 / POOL_X is 2 with POOL_X at 2, so each bomb pool starts with two instances.
	/// </summary>
	private uint bombBulletPoolMax = 4 / POOL_X;
	private string bombBulletTargetName = String.Empty;

	/// <summary>
	/// Second bomb pool, reached through InitializeBombBullet2 and KillBombBullet2.
	/// </summary>
	public  GameObject bombBulletTarget2;
	private GameObjectPool bombBulletPool2;
	private uint bombBulletPoolMax2 = 4 / POOL_X;
	private string bombBulletTargetName2 = String.Empty;

	/// <summary>
	/// Third bomb pool, reached through InitializeBombBullet3 and KillBombBullet3.
	/// </summary>
	public  GameObject bombBulletTarget3;
	private GameObjectPool bombBulletPool3;
	private uint bombBulletPoolMax3 = 4 / POOL_X;
	private string bombBulletTargetName3 = String.Empty;

	public GameObject _effectAddPorps;

	/// <summary>
	/// Prefabs for enemy bullets. loadEnemyBullets100 creates enemyBulletsPool100 and
	/// enemyBulletsName100 with the same length, and slot i of each belongs to prefab i. Reordering
	/// this array changes which pool a substring lookup reaches first.
	/// </summary>
	public GameObject[] enemyBullets100;
	private EnemyBulletPool[] enemyBulletsPool100;
	/// <summary>
	/// 150 / POOL_X is 75 for each enemy bullet prefab in the array.
	/// </summary>
	private uint enemyBulletsMax100 = 150 / POOL_X;
	private string[] enemyBulletsName100;

	/// <summary>
	/// Sound object prefabs, pooled per slot with 10 / 2 = 5 instances each. The pool and name
	/// arrays stay index-aligned with this one.
	/// </summary>
	public GameObject[] audioSoundObjs;
	private GameObjectPool[] audioSoundPools;
	private uint audioSoundPoolMax = 10 / POOL_X;
	private string[] audioSoundNames;

	/// <summary>
	/// Death effect prefabs, pooled per slot with 5 instances each. Their names are checked second
	/// in RecyclePoolObj, right after sounds.
	/// </summary>
	public GameObject[] enemyDieEffectTarget;
	private GameObjectPool[] enemyDieEffectPool;
	private uint enemyDieEffecttPoolMax = 10 / POOL_X;
	private string[] enemyDieEffectTargetName;


	/// <summary>
	/// POOL_X divides every bullet, effect, pickup, bomb, sound and death-effect capacity above. It
	/// is static, so its initializer has run before the instance field initializers read it. The
	/// division is unsigned integer division: with 2, 100 gives 50, 150 gives 75, 50 gives 25, 10
	/// gives 5 and 4 gives 2. A value larger than the numerator yields a capacity of 0, and 0
	/// throws DivideByZeroException when the component is created.
	/// </summary>
	private static uint POOL_X = 2; //2

	/// <summary>
	///敌人死亡特效
	/// </summary>
	public void loadEnemyDieEffectObjs(){
		// A null array leaves both enemyDieEffectPool and enemyDieEffectTargetName null.
		// isRecycleEnemyDieEffectObjs treats that as no match.
		if (enemyDieEffectTarget == null)
			return;
		int size = enemyDieEffectTarget.Length;
		// Both arrays take the prefab array's length, so a name found at index i always refers to
		// the pool at index i.
		enemyDieEffectPool = new GameObjectPool[size];
		enemyDieEffectTargetName = new string[size];
		for (int i = 0; i < size; i++) {
			GameObject enemyDieEffectTarget_single  = enemyDieEffectTarget[i];
			// An empty Inspector slot leaves that pool and name slot null. Every lookup skips null
			// names, so the slot can never be reached.
			if (enemyDieEffectTarget_single == null)
				continue;
			// The same capacity goes to the constructor and to PrePopulate, so each effect pool
			// starts holding 5 instances.
			enemyDieEffectPool[i] = new GameObjectPool (enemyDieEffectTarget_single, enemyDieEffecttPoolMax, null, false);
			// The returned name is stored at index i, which lets the name lookups map a match
			// straight back to this pool.
			enemyDieEffectTargetName [i] = enemyDieEffectPool [i].PrePopulate (enemyDieEffecttPoolMax);
		}
	}
	/// <summary>
	/// Returns true only when name exactly equals a stored pool name; null slots are skipped.
	/// Returns false when loading never created the name array.
	/// </summary>
	private bool isRecycleEnemyDieEffectObjs(GameObject obj,string name){
		if (enemyDieEffectTargetName == null)
			return false;
		int size = enemyDieEffectTargetName.Length;
		for(int i = 0;i < size;i++){
			string name_single = enemyDieEffectTargetName[i];
			if(name_single == null)
				continue;
			// CompareTo is the culture-sensitive string comparison, and a result of 0 is treated
			// as equal. The other recycle chains use Equals, which compares ordinally.
			if(name.CompareTo(name_single)==0){
				// The result of the pool's Destroy is not used here. Once the name has matched,
				// this method reports the object as handled.
				KillEnemyDieEffectObjs(i,obj);
				return true;
			}
		}
		return false;
	}
	private bool KillEnemyDieEffectObjs(int index,GameObject obj){
		// index comes only from a match found in isRecycleEnemyDieEffectObjs, so the pool at that
		// slot exists.
		return enemyDieEffectPool[index].Destroy(obj);
	}
	/// <summary>
	/// Logs an error and returns null when no pool name matches; otherwise it spawns with the
	/// pool's default placement.
	/// </summary>
	public GameObject InitializeEnemyDieEffectObjs(string name){
		// Finds the first pool whose stored name contains the requested text.
		int index = getEnemyDieEffectObjs(name);
		if (index == -1) {
			Debug.LogError("getEnemyDieEffectObjs = -1 :" + name + "Clone");
			return null;
		}
		else{
			// No position is given, unlike the other Initialize methods here.
			return enemyDieEffectPool[index].Spawn();
		}
	}
	/// <summary>
	/// Matches by substring, so the first pool whose stored name contains name wins, and array
	/// order decides between similar names; empty slots are skipped. Recycling, by contrast,
	/// needs an exact match.
	/// </summary>
	private int getEnemyDieEffectObjs(string name){
		int size = enemyDieEffectTargetName.Length;
		for (int i = 0; i < size; i++) {
			string name_single = enemyDieEffectTargetName[i];
			// Example: if slot 0 holds "FxA" and slot 1 holds "FxAB", a request for "FxAB" returns
			// 1, but a request for "FxA" or "Fx" returns 0.
			if(name_single != null && name_single.Contains(name)){
				return i;
			}
		}
		return  -1;
	}

	//加载Audio Sound
	public void loadAudioSoundObjs(){
		// With no sound prefabs assigned, the pool and name arrays stay null.
		// isRecycleAudioSoundObjs then reports no match.
		if (audioSoundObjs == null)
			return;
		int size = audioSoundObjs.Length;
		// Arrays sized to the prefab array so that the indexes line up.
		audioSoundPools = new GameObjectPool[size];
		audioSoundNames = new string[size];
	

		for (int i = 0; i < size; i++) {
			GameObject audioSingle = audioSoundObjs[i];
			// A null prefab slot leaves both entries null, and the lookups skip them.
			if (audioSingle == null)
				continue;
			// Each sound prefab gets its own pool of 5 instances, prepopulated right away.
			audioSoundPools[i] = new GameObjectPool (audioSingle, audioSoundPoolMax, null, false);
			audioSoundNames [i] = audioSoundPools [i].PrePopulate (audioSoundPoolMax);
		}
	}
	private bool isRecycleAudioSoundObjs(GameObject obj,string name){
		// Without loaded sounds, every name falls through to the later checks in RecyclePoolObj.
		if (audioSoundNames == null)
			return false;
		int size = audioSoundNames.Length;
		for(int i = 0;i < size;i++){
			string name_single = audioSoundNames[i];
			if(name_single == null)
				continue;
			// Exact match through a culture-sensitive CompareTo. A partial name that would spawn a
			// sound does not recycle it.
			if(name.CompareTo(name_single)==0){
				// The result of Destroy is ignored, so a match alone makes this method return
				// true.
				KillAudioSoundObjs(i,obj);
				return true;
			}
		}
		return false;
	}
	private bool KillAudioSoundObjs(int index,GameObject obj){
		return audioSoundPools[index].Destroy(obj);
	}
	/// <summary>
	/// Sound objects are spawned at point with no rotation. An unknown name logs an error and
	/// returns null.
	/// </summary>
	public GameObject InitializeAudioSoundObjs(string name,Vector3 point){
		// Substring lookup shared with getAudioSoundObjs. The first slot whose name contains the
		// text is used.
		int index = getAudioSoundObjs(name);
		if (index == -1) {
			Debug.LogError("getAudioSoundObjs = -1 :" + name + "Clone");
			return null;
		}
		else{
			return audioSoundPools[index].Spawn(point,Quaternion.identity);
		}
	}
	/// <summary>
	/// Substring match, first hit in array order wins.
	/// </summary>
	private int getAudioSoundObjs(string name){
		// Walks the names in array order and returns the first index whose name contains the
		// requested text, or -1.
		int size = audioSoundNames.Length;
		for (int i = 0; i < size; i++) {
			string name_single = audioSoundNames[i];
			if(name_single != null && name_single.Contains(name)){
				return i;
			}
		}
		return  -1;
	}

	//敌人子弹对象池

	public void loadEnemyBullets100(){

		// If no enemy bullet prefabs are assigned, the pools stay null and RecycleBulletPoolObj
		// finds no owner.
		if (enemyBullets100 == null)
			return;
		int size = enemyBullets100.Length;
		// The pool and name arrays are built with matching lengths, so slot i in each refers to
		// prefab i.
		enemyBulletsPool100 = new EnemyBulletPool[size];
		enemyBulletsName100 = new string[size];
		for (int i = 0; i < size; i++) {
			GameObject enemyBullets100_single = enemyBullets100[i];
			// Null prefab slots leave null pool and name entries. Every enemy bullet lookup skips
			// them.
			if (enemyBullets100_single == null)
				continue;
			// Each enemy bullet prefab gets an EnemyBulletPool of 75 instances, and PrePopulate
			// fills it with that many.
			enemyBulletsPool100[i] = new EnemyBulletPool (enemyBullets100_single, enemyBulletsMax100, null, false);
			enemyBulletsName100 [i] = enemyBulletsPool100 [i].PrePopulate (enemyBulletsMax100);
		}		
	}
	/// <summary>
	/// Enemy bullets are matched with Equals against the exact PrePopulate name, not with Contains.
	/// </summary>
	private bool isRecycleEnemyBulletsPoolObj(EnemyBulletStack obj,string name){
		if (enemyBulletsName100 == null)
			return false;
		// Scans the names in array order and stops at the first exact match.
		int size = enemyBulletsName100.Length;
		for(int i = 0;i < size;i++){
			string name_single = enemyBulletsName100[i];
			if(name_single == null)
				continue;
			if(name.Equals (name_single)){
				// The Destroy result is not checked, so true here means only that the name
				// matched.
				KillEnemyBullet100(i,obj);
				return true;
			}
		}
		return false;
	}
	private bool KillEnemyBullet100(int index,EnemyBulletStack obj){
		// index always comes from a matching non-null name slot, whose pool was created beside it.
		return enemyBulletsPool100[index].Destroy(obj);
	}
	/// <summary>
	/// Debug aid that logs how many instances each enemy bullet pool still has available.
	/// </summary>
	public void printEnemyBulletNum(){
		// Each loop step queries one pool's getAvailableNum and logs it beside that pool's name.
		int size = enemyBulletsPool100.Length;
		for (int i = 0; i < size; i++) {
			EnemyBulletPool pool = enemyBulletsPool100[i];
			// Slots left null by a missing prefab are skipped.
			if(pool == null)
				continue;
			int canUse = pool.getAvailableNum ();
			Debug.Log(enemyBulletsName100[i]+" = "+canUse);
		}
	}
	//获得子弹对象,参数 子弹类型,位置
	public EnemyBulletStack InitializeEnemyBullet100(string name,buttle_type type,Vector3 point){
		// Looks up the pool by substring, so a partial name is enough to pick the first matching
		// enemy bullet pool.
		int index = getEnemyBulletIdByName100(name);
		if (index == -1) {
			Debug.LogError("getEnemyBulletIdByName = -1 :" + name + "Clone");
			return null;
		}
		else{
			// Spawned at point with no rotation.
			EnemyBulletStack obj = enemyBulletsPool100[index].Spawn(point,Quaternion.identity);
			// The bullet type is applied to every spawned bullet before it is returned, so callers
			// receive a bullet already set to type.
			obj.setBulletEnabled(type);
			return obj;
		}
	}
	
	/// <summary>
	/// Substring match; the first enemy bullet pool whose name contains name is used.
	/// </summary>
	private int getEnemyBulletIdByName100(string name){
		// Returns the first index whose stored name contains name, or -1 when none does.
		int size = enemyBulletsName100.Length;
		for (int i = 0; i < size; i++) {
			string name_single = enemyBulletsName100[i];
		
			if(name_single != null && name_single.Contains(name)){
				return i;
			}
		}
		return  -1;
	}

	// Use this for initialization
	void Awake ()
	{
		// Building every pool in Awake makes them available to other components' Start and later
		// calls.
		load ();
	}
	
	/// <summary>
	/// Builds the single-prefab pools first, then the three array-backed groups, and runs a
	/// collection at the end. Each pool is created and prepopulated in the same step, and its name
	/// key is stored immediately.
	/// </summary>
	void load ()
	{
		/* 飞机 */
		heroOnePlanePool = new GameObjectPool (heroOnePlaneTarget, heroOnePlanePoolMax, null, false);
		// The string returned by PrePopulate is kept as this pool's key. RecyclePoolObj compares a
		// returned object's name against it to find the pool that owns the object.
		heroOnePlaneTargetName = heroOnePlanePool.PrePopulate (heroOnePlanePoolMax);

		// Second and third hero plane pools, one instance each, following the same
		// create-then-prepopulate pair.
		heroTwoPlanePool = new GameObjectPool (heroTwoPlaneTarget, heroTwoPlanePoolMax, null, false);
		heroTwoPlaneTargetName = heroTwoPlanePool.PrePopulate (heroTwoPlanePoolMax);

		heroThreePlanePool = new GameObjectPool (heroThreePlaneTarget, heroThreePlanePoolMax, null, false);
		heroThreePlaneTargetName = heroThreePlanePool.PrePopulate (heroThreePlanePoolMax);


		// Hero bullet pools for the first plane, 50 instances each. Their names feed the
		// RecycleHeroBulletPoolObj chain.
		plane_one_bullet01_pool = new HeroBulletPool (plane_one_bullet01_target, plane_one_bullet01_max, null, false);
		plane_one_bullet01_name = plane_one_bullet01_pool.PrePopulate (plane_one_bullet01_max);

		plane_one_bullet02_pool = new HeroBulletPool (plane_one_bullet02_target, plane_one_bullet02_max, null, false);
		plane_one_bullet02_name = plane_one_bullet02_pool.PrePopulate (plane_one_bullet02_max);

		plane_one_bullet03_pool = new HeroBulletPool (plane_one_bullet03_target, plane_one_bullet03_max, null, false);
		plane_one_bullet03_name = plane_one_bullet03_pool.PrePopulate (plane_one_bullet03_max);

		plane_one_bullet04_pool = new HeroBulletPool (plane_one_bullet04_target, plane_one_bullet04_max, null, false);
		plane_one_bullet04_name = plane_one_bullet04_pool.PrePopulate (plane_one_bullet04_max);

		plane_one_bullet05_pool = new HeroBulletPool (plane_one_bullet05_target, plane_one_bullet05_max, null, false);
		plane_one_bullet05_name = plane_one_bullet05_pool.PrePopulate (plane_one_bullet05_max);

		plane_one_super_bullet_pool = new HeroBulletPool (plane_one_super_bullet_target, plane_one_super_bullet_max, null, false);
		plane_one_super_bullet_name = plane_one_super_bullet_pool.PrePopulate (plane_one_super_bullet_max);

		plane_one_super_bullet1_pool = new HeroBulletPool (plane_one_super_bullet1_target, plane_one_super_bullet1_max, null, false);
		plane_one_super_bullet1_name = plane_one_super_bullet1_pool.PrePopulate (plane_one_super_bullet1_max);

		// The turret pool's key is stored in heroPlaneOneTurretBulletTargetName, which
		// RecycleHeroBulletPoolObj compares against.
		planeOneTurretBulletPool = new HeroBulletPool (planeOneTurretBulletTarget, planeOneTurretBulletPoolMax, null, false);
		heroPlaneOneTurretBulletTargetName = planeOneTurretBulletPool.PrePopulate (planeOneTurretBulletPoolMax);



		// Hero bullet pools for the second plane, created in the same pattern.
		plane_two_bullet01_pool = new HeroBulletPool (plane_two_bullet01_target, plane_two_bullet01_max, null, false);
		plane_two_bullet01_name = plane_two_bullet01_pool.PrePopulate (plane_two_bullet01_max);

		plane_two_bullet02_pool = new HeroBulletPool (plane_two_bullet02_target, plane_two_bullet02_max, null, false);
		plane_two_bullet02_name = plane_two_bullet02_pool.PrePopulate (plane_two_bullet02_max);

		plane_two_bullet03_pool = new HeroBulletPool (plane_two_bullet03_target, plane_two_bullet03_max, null, false);
		plane_two_bullet03_name = plane_two_bullet03_pool.PrePopulate (plane_two_bullet03_max);

		plane_two_bullet04_pool = new HeroBulletPool (plane_two_bullet04_target, plane_two_bullet04_max, null, false);
		plane_two_bullet04_name = plane_two_bullet04_pool.PrePopulate (plane_two_bullet04_max);

		plane_two_bullet05_pool = new HeroBulletPool (plane_two_bullet05_target, plane_two_bullet05_max, null, false);
		plane_two_bullet05_name = plane_two_bullet05_pool.PrePopulate (plane_two_bullet05_max);

		plane_two_bullet021_pool = new HeroBulletPool (plane_two_bullet021_target, plane_two_bullet021_max, null, false);
		plane_two_bullet021_name = plane_two_bullet021_pool.PrePopulate (plane_two_bullet021_max);
		
		plane_two_bullet041_pool = new HeroBulletPool (plane_two_bullet041_target, plane_two_bullet041_max, null, false);
		plane_two_bullet041_name = plane_two_bullet041_pool.PrePopulate (plane_two_bullet041_max);
		
		plane_two_bullet051_pool = new HeroBulletPool (plane_two_bullet051_target, plane_two_bullet051_max, null, false);
		plane_two_bullet051_name = plane_two_bullet051_pool.PrePopulate (plane_two_bullet051_max);


		plane_two_bullet06_pool = new HeroBulletPool (plane_two_bullet06_target, plane_two_bullet06_max, null, false);
		plane_two_bullet06_name = plane_two_bullet06_pool.PrePopulate (plane_two_bullet06_max);

		plane_two_bullet07_pool = new HeroBulletPool (plane_two_bullet07_target, plane_two_bullet07_max, null, false);
		plane_two_bullet07_name = plane_two_bullet07_pool.PrePopulate (plane_two_bullet07_max);

		plane_two_super_bullet_pool = new HeroBulletPool (plane_two_super_bullet_target, plane_two_super_bullet_max, null, false);
		plane_two_super_bullet_name = plane_two_super_bullet_pool.PrePopulate (plane_two_super_bullet_max);

		planeTwoTurretBulletPool = new HeroBulletPool (planeTwoTurretBulletTarget, planeTwoTurretBulletPoolMax, null, false);
		heroPlaneTwoTurretBulletTargetName = planeTwoTurretBulletPool.PrePopulate (planeTwoTurretBulletPoolMax);

		// Hero bullet pools for the third plane, using the _Max capacity fields.
		plane_three_bullet01_pool = new HeroBulletPool (plane_three_bullet01_target, plane_three_bullet01_Max, null, false);
		plane_three_bullet01_name = plane_three_bullet01_pool.PrePopulate (plane_three_bullet01_Max);

		plane_three_bullet02_pool = new HeroBulletPool (plane_three_bullet02_target, plane_three_bullet02_Max, null, false);
		plane_three_bullet02_name = plane_three_bullet02_pool.PrePopulate (plane_three_bullet02_Max);

		plane_three_bullet03_pool = new HeroBulletPool (plane_three_bullet03_target, plane_three_bullet03_Max, null, false);
		plane_three_bullet03_name = plane_three_bullet03_pool.PrePopulate (plane_three_bullet03_Max);

		plane_three_bullet032_pool = new HeroBulletPool (plane_three_bullet032_target, plane_three_bullet032_Max, null, false);
		plane_three_bullet032_name = plane_three_bullet032_pool.PrePopulate (plane_three_bullet032_Max);

		plane_three_bullet033_pool = new HeroBulletPool (plane_three_bullet033_target, plane_three_bullet033_Max, null, false);
		plane_three_bullet033_name = plane_three_bullet033_pool.PrePopulate (plane_three_bullet033_Max);

		plane_three_bullet04_pool = new HeroBulletPool (plane_three_bullet04_target, plane_three_bullet04_Max, null, false);
		plane_three_bullet04_name = plane_three_bullet04_pool.PrePopulate (plane_three_bullet04_Max);

		planeThreeTurretBulletPool = new HeroBulletPool (planeThreeTurretBulletTarget, planeThreeTurretBulletPoolMax, null, false);
		heroPlaneThreeTurretBulletTargetName = planeThreeTurretBulletPool.PrePopulate (planeThreeTurretBulletPoolMax);
		
		// Small plane bullet pools, the last names in the hero bullet recycle chain.
		smallPlaneOneBulletPool = new HeroBulletPool (smallPlaneOneBulletTarget, smallPlaneOneBulletPoolMax, null, false);
		smallPlaneOneBulletTargetName = smallPlaneOneBulletPool.PrePopulate (smallPlaneOneBulletPoolMax);
		
		smallPlaneTwoBulletPool = new HeroBulletPool (smallPlaneTwoBulletTarget, smallPlaneTwoBulletPoolMax, null, false);
		smallPlaneTwoBulletTargetName = smallPlaneTwoBulletPool.PrePopulate (smallPlaneTwoBulletPoolMax);
		
		smallPlaneThreeBulletPool = new HeroBulletPool (smallPlaneThreeBulletTarget, smallPlaneThreeBulletPoolMax, null, false);
		smallPlaneThreeBulletTargetName = smallPlaneThreeBulletPool.PrePopulate (smallPlaneThreeBulletPoolMax);

		// Hit effect pools: 50 enemy hit effects and 5 hero hit effects.
		enemyHurtEffectPool = new GameObjectPool (enemyHurtEffectTarget, enemyHurtEffecttPoolMax, null, false);
		enemyHurtEffectTargetName = enemyHurtEffectPool.PrePopulate (enemyHurtEffecttPoolMax);

		heroHurtEffectPool = new GameObjectPool (heroHurtEffectTarget, heroHurtEffecttPoolMax, null, false);
		heroHurtEffectTargetName = heroHurtEffectPool.PrePopulate (heroHurtEffecttPoolMax);

		// Pickup pools, whose names are matched by RecyclePropsPoolObj.
		gamePropsPowerPool = new GameObjectPool (gamePropsPowerTarget, gamePropsPowerPoolMax, null, false);
		gamePropsPowerTargetName = gamePropsPowerPool.PrePopulate (gamePropsPowerPoolMax);

		gamePropsLifePool = new GameObjectPool (gamePropsLifeTarget, gamePropsLifePoolMax, null, false);
		gamePropsLifeTargetName = gamePropsLifePool.PrePopulate (gamePropsLifePoolMax);
		gamePropsWingPlanePool = new GameObjectPool (gamePropsWingPlaneTarget, gamePropsWingPlanePoolMax, null, false);
		gamePropsWingPlaneTargetName = gamePropsWingPlanePool.PrePopulate (gamePropsWingPlanePoolMax);

		gamePropsShieldPool = new GameObjectPool (gamePropsShieldTarget, gamePropsShieldPoolMax, null, false);
		gamePropsShieldTargetName = gamePropsShieldPool.PrePopulate (gamePropsShieldPoolMax);
		gamePropsMoneyNormalPool = new GameObjectPool (gamePropsMoneyNormalTarget, gamePropsMoneyNormalPoolMax, null, false);
		gamePropsMoneyNormalTargetName = gamePropsMoneyNormalPool.PrePopulate (gamePropsMoneyNormalPoolMax);

		gamePropsMoneyGoldPool = new GameObjectPool (gamePropsMoneyGoldTarget, gamePropsMoneyGoldPoolMax, null, false);
		gamePropsMoneyGoldTargetName = gamePropsMoneyGoldPool.PrePopulate (gamePropsMoneyGoldPoolMax);
		gamePropsBreakerPool = new GameObjectPool (gamePropsBreakerTarget, gamePropsBreakerPoolMax, null, false);
		gamePropsBreakerTargetName = gamePropsBreakerPool.PrePopulate (gamePropsBreakerPoolMax);

		// Laser effect pool, whose key RecyclePoolObj tests first after sounds and death effects.
		laserOneEffectPool = new GameObjectPool (laserOneEffectTarget, laserOneEffectPoolMax, null, false);
		laserOneEffectTargetName = laserOneEffectPool.PrePopulate (laserOneEffectPoolMax);

		// Three bomb pools of 2 instances each, each with its own key.
		bombBulletPool = new GameObjectPool (bombBulletTarget, bombBulletPoolMax, null, false);
		bombBulletTargetName = bombBulletPool.PrePopulate (bombBulletPoolMax);

		bombBulletPool2 = new GameObjectPool (bombBulletTarget2, bombBulletPoolMax2, null, false);
		bombBulletTargetName2 = bombBulletPool2.PrePopulate (bombBulletPoolMax2);

		bombBulletPool3 = new GameObjectPool (bombBulletTarget3, bombBulletPoolMax3, null, false);
		bombBulletTargetName3 = bombBulletPool3.PrePopulate (bombBulletPoolMax3);


		//加载敌人子弹对象
		loadEnemyBullets100 ();
		//加载自带声音对象
		loadAudioSoundObjs ();
		loadEnemyDieEffectObjs ();

		// A forced collection after all PrePopulate calls clears setup garbage at load time, so it
		// does not arrive as a pause during play.
		GC.Collect ();
	}

	//回收敌人子弹对象
	public void RecycleBulletPoolObj (EnemyBulletStack obj)
	{
		// A null bullet is ignored.
		if (obj == null)
			return;
		// Enemy bullets are matched by the name reported by getName. When nothing matches, the
		// bullet is left as it is; unlike RecyclePoolObj, there is no Destroy fallback here.
		if(isRecycleEnemyBulletsPoolObj(obj,obj.getName()))
			return;
	}
	//回收对象池对象 
	public void RecyclePoolObj (GameObject obj, string name)
	{
		//如果是自带的一些声音 有的话就回收
		if (isRecycleAudioSoundObjs (obj, name))
			return;
		// Sounds and death effects are checked before any single-prefab key, so if names collided,
		// those groups would take the object.
		if (isRecycleEnemyDieEffectObjs (obj, name))
			return;
		// From here the branches are tested in order, and the first key that equals name decides
		// the pool. Keys are compared with Equals, so a partial name reaches only the Destroy
		// fallback. name must not be null, since Equals is called on it.
		if (name.Equals (laserOneEffectTargetName)) {
			KillLaserOneEffect (obj);
		} else if (name.Equals (heroOnePlaneTargetName)) {
			KillHeroPlaneOne (obj);
		} else if (name.Equals (heroTwoPlaneTargetName)) {
			KillHeroPlaneTwo (obj);
		} else if (name.Equals (heroThreePlaneTargetName)) {
			KillHeroPlaneThree (obj);
		} else if (name.Equals (enemyHurtEffectTargetName)) {
			KillEnemyHurtEffect (obj);
		} else if (name.Equals (heroHurtEffectTargetName)) {
			KillHeroHurtEffect (obj);
		} else if (RecyclePropsPoolObj (obj, name)) {
			return;
		} else if (name.Equals (bombBulletTargetName)) {
			KillBombBullet (obj);
		} else if (name.Equals (bombBulletTargetName2)) {
			KillBombBullet2 (obj);
		} else if (name.Equals (bombBulletTargetName3)) {
			KillBombBullet3 (obj);
		} else {
			// A name that matches no pool falls through to Object.Destroy, so the object is
			// removed from the scene rather than kept for reuse.
			Destroy (obj);
		}
	}
	/// <summary>
	/// Uses the object's current name, which must still equal the name its pool produced for the
	/// object to be returned to that pool.
	/// </summary>
	public void RecyclePoolObj (GameObject obj)
	{
		// obj.name is read before any lookup, so renaming a spawned object stops it from returning
		// to its pool.
		RecyclePoolObj (obj,obj.name);
	}
	//回收道具对象 
	private bool RecyclePropsPoolObj (GameObject obj, string name)
	{
		// Each branch returns true after handing the object to its pickup pool. Returning false
		// lets RecyclePoolObj go on to the bomb checks and then to Destroy.
		if (name.Equals (gamePropsPowerTargetName)) {
			KillPropPower (obj);
			return true;
		} else if (name.Equals (gamePropsLifeTargetName)) {
			KillPropLife (obj);
			return true;
		} else if (name.Equals (gamePropsWingPlaneTargetName)) {
			KillPropWingPlane (obj);
			return true;
		} else if (name.Equals (gamePropsShieldTargetName)) {
			KillPropShield (obj);
			return true;
		} else if (name.Equals (gamePropsMoneyNormalTargetName)) {
			KillPropMoneyNormal (obj);
			return true;
		} else if (name.Equals (gamePropsMoneyGoldTargetName)) {
			KillPropMoneyGold (obj);
			return true;
		} else if (name.Equals (gamePropsBreakerTargetName)) {
			KillPropBreaker (obj);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns false when the bullet's name matches none of the hero bullet pools; the object is
	/// then left untouched here, and handling it is up to the caller.
	/// </summary>
	public bool RecycleHeroBulletPoolObj (HeroBulletInf obj)
	{
		// The name comes from getName and is compared with Equals against each stored key, top to
		// bottom, so the first equal key wins.
		string name = obj.getName ();
		if (name.Equals (plane_one_bullet01_name)) {
			KillPlaneOneBulletOne (obj);
			return true;
		} else if (name.Equals (plane_one_bullet02_name)) {
			KillPlaneOneBulletTwo (obj);
			return true;
		} else if (name.Equals (plane_one_bullet03_name)) {
			KillPlaneOneBulletThree (obj);
			return true;
		} else if (name.Equals (plane_one_bullet04_name)) {
			KillPlaneOneBulletFour (obj);
			return true;
		} else if (name.Equals (plane_one_bullet05_name)) {
			KillPlaneOneBulletFive (obj);
			return true;
		} else if (name.Equals (plane_one_super_bullet_name)) {
			KillPlaneOneSuperBullet (obj);
			return true;
		} else if (name.Equals (plane_one_super_bullet1_name)) {
			KillPlaneOneSuperBulletFlip (obj);
			return true;
		} else if (name.Equals (heroPlaneOneTurretBulletTargetName)) {
			KillPlaneOneTurretBullet (obj);
			return true;
		} else if (name.Equals (plane_two_bullet01_name)) {
			KillPlaneTwoBulletOne (obj);
			return true;
		} else if (name.Equals (plane_two_bullet02_name)) {
			KillPlaneTwoBulletTwo (obj);
			return true;
		} else if (name.Equals (plane_two_bullet03_name)) {
			KillPlaneTwoBulletThree (obj);
			return true;
		} else if (name.Equals (plane_two_bullet04_name)) {
			KillPlaneTwoBulletFour (obj);
			return true;
		} else if (name.Equals (plane_two_bullet05_name)) {
			KillPlaneTwoBulletFive (obj);
			return true;
		} else if (name.Equals (plane_two_bullet021_name)) {
			KillPlaneTwoBulletTwoFlip (obj);
			return true;
		} else if (name.Equals (plane_two_bullet041_name)) {
			KillPlaneTwoBulletFourFlip (obj);
			return true;
		} else if (name.Equals (plane_two_bullet051_name)) {
			KillPlaneTwoBulletFiveFlip (obj);
			return true;
		} else if (name.Equals (plane_two_bullet06_name)) {
			KillPlaneTwoBulletSix (obj);
			return true;
		} else if (name.Equals (plane_two_bullet07_name)) {
			KillPlaneTwoBulletSeven (obj);
			return true;
		} else if (name.Equals (plane_two_super_bullet_name)) {
			KillPlaneTwoSuperBullet (obj);
			return true;
		} else if (name.Equals (heroPlaneTwoTurretBulletTargetName)) {
			KillPlaneTwoTurretBullet (obj);
			return true;
		} else if (name.Equals (plane_three_bullet01_name)) {
			KillPlaneThreeBulletOne (obj);
			return true;
		} else if (name.Equals (plane_three_bullet02_name)) {
			KillPlaneThreeBulletTwo (obj);
			return true;
		} else if (name.Equals (plane_three_bullet03_name)) {
			KillPlaneThreeBulletThree (obj);
			return true;
		} else if (name.Equals (plane_three_bullet032_name)) {
			KillPlaneThreeBulletThreeTwo (obj);
			return true;
		} else if (name.Equals (plane_three_bullet033_name)) {
			KillPlaneThreeBulletThreeThree (obj);
			return true;
		} else if (name.Equals (plane_three_bullet04_name)) {
			KillPlaneThreeBulletFour (obj);
			return true;
		} else if (name.Equals (heroPlaneThreeTurretBulletTargetName)) {
			KillPlaneThreeTurretBullet (obj);
			return true;
		} else if (name.Equals (smallPlaneOneBulletTargetName)) {
			KillSmallPlaneOneBullet (obj);
			return true;
		} else if (name.Equals (smallPlaneTwoBulletTargetName)) {
			KillSmallPlaneTwoBullet (obj);
			return true;
		} else if (name.Equals (smallPlaneThreeBulletTargetName)) {
			KillSmallPlaneThreeBullet (obj);
			return true;
		}
		return false;
	}
	//---------------------------------------------------------
	public GameObject InitializeHeroPlaneOne (Vector3 point)
	{
		// Spawns the one pooled hero plane at point with no rotation.
		return heroOnePlanePool.Spawn (point, Quaternion.identity);
	}
	/// <summary>
	/// Returns the pool's Destroy result unchanged. RecyclePoolObj ignores this result when it
	/// calls here.
	/// </summary>
	public bool KillHeroPlaneOne (GameObject obj)
	{
		return heroOnePlanePool.Destroy (obj);
	}

	public GameObject InitializeHeroPlaneTwo (Vector3 point)
	{
		return heroTwoPlanePool.Spawn (point, Quaternion.identity);
	}
	public bool KillHeroPlaneTwo (GameObject obj)
	{
		return heroTwoPlanePool.Destroy (obj);
	}

	public GameObject InitializeHeroPlaneThree (Vector3 point)
	{
		return heroThreePlanePool.Spawn (point, Quaternion.identity);
	}
	public bool KillHeroPlaneThree (GameObject obj)
	{
		return heroThreePlanePool.Destroy (obj);
	}
	//---------------------------------------------------------
	//---------------------------------------------------------
	public HeroBulletInf InitializePlaneOneBulletOne (Vector3 point)
	{
		// Each hero bullet Initialize method spawns from its own pool at point with no rotation
		// and returns the HeroBulletInf component.
		return plane_one_bullet01_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneBulletOne (HeroBulletInf obj)
	{
		// The Kill methods pass the pool's Destroy result back to the caller.
		// RecycleHeroBulletPoolObj returns true regardless of it.
		return plane_one_bullet01_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneOneBulletTwo (Vector3 point)
	{
		return plane_one_bullet02_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneBulletTwo (HeroBulletInf obj)
	{
		return plane_one_bullet02_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneOneBulletThree (Vector3 point)
	{
		return plane_one_bullet03_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneBulletThree (HeroBulletInf obj)
	{
		return plane_one_bullet03_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneOneBulletFour (Vector3 point)
	{
		return plane_one_bullet04_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneBulletFour (HeroBulletInf obj)
	{
		return plane_one_bullet04_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneOneBulletFive (Vector3 point)
	{
		return plane_one_bullet05_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneBulletFive (HeroBulletInf obj)
	{
		return plane_one_bullet05_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneOneSuperBullet (Vector3 point)
	{
		return plane_one_super_bullet_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneSuperBullet (HeroBulletInf obj)
	{
		return plane_one_super_bullet_pool.Destroy (obj);
	}

	/// <summary>
	/// Flip variant of the super bullet, served by plane_one_super_bullet1_pool rather than
	/// plane_one_super_bullet_pool.
	/// </summary>
	public HeroBulletInf InitializePlaneOneSuperBulletFlip (Vector3 point)
	{
		return plane_one_super_bullet1_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneSuperBulletFlip (HeroBulletInf obj)
	{
		return plane_one_super_bullet1_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneOneTurretBullet (Vector3 point)
	{
		// Turret bullet pool for the first plane, 50 instances.
		return planeOneTurretBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneOneTurretBullet (HeroBulletInf obj)
	{
		return planeOneTurretBulletPool.Destroy (obj);
	}

	/* 加特林 */
	public HeroBulletInf InitializePlaneTwoTurretBullet (Vector3 point)
	{
		// Turret bullet pool for the second plane.
		return planeTwoTurretBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoTurretBullet (HeroBulletInf obj)
	{
		return planeTwoTurretBulletPool.Destroy (obj);
	}
	
	/* 加特林 */
	public HeroBulletInf InitializePlaneThreeTurretBullet (Vector3 point)
	{
		// Turret bullet pool for the third plane.
		return planeThreeTurretBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeTurretBullet (HeroBulletInf obj)
	{
		return planeThreeTurretBulletPool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletOne (Vector3 point)
	{
		return plane_two_bullet01_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletOne (HeroBulletInf obj)
	{
		return plane_two_bullet01_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletTwo (Vector3 point)
	{
		return plane_two_bullet02_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletTwo (HeroBulletInf obj)
	{
		return plane_two_bullet02_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletThree (Vector3 point)
	{
		return plane_two_bullet03_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletThree (HeroBulletInf obj)
	{
		return plane_two_bullet03_pool.Destroy (obj);
	}

	/// <summary>
	/// Served by the 021 pool, separate from plane_two_bullet02_pool.
	/// </summary>
	public HeroBulletInf InitializePlaneTwoBulletTwoFlip (Vector3 point)
	{
		return plane_two_bullet021_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletTwoFlip (HeroBulletInf obj)
	{
		return plane_two_bullet021_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletFour (Vector3 point)
	{
		return plane_two_bullet04_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletFour (HeroBulletInf obj)
	{
		return plane_two_bullet04_pool.Destroy (obj);
	}
	public HeroBulletInf InitializePlaneTwoBulletFourFlip (Vector3 point)
	{
		// Served by the 041 pool.
		return plane_two_bullet041_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletFourFlip (HeroBulletInf obj)
	{
		return plane_two_bullet041_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletFive (Vector3 point)
	{
		return plane_two_bullet05_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletFive (HeroBulletInf obj)
	{
		return plane_two_bullet05_pool.Destroy (obj);
	}
	public HeroBulletInf InitializePlaneTwoBulletFiveFlip (Vector3 point)
	{
		// Served by the 051 pool.
		return plane_two_bullet051_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletFiveFlip (HeroBulletInf obj)
	{
		return plane_two_bullet051_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletSix (Vector3 point)
	{
		return plane_two_bullet06_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletSix (HeroBulletInf obj)
	{
		return plane_two_bullet06_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoBulletSeven (Vector3 point)
	{
		return plane_two_bullet07_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoBulletSeven (HeroBulletInf obj)
	{
		return plane_two_bullet07_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneTwoSuperBullet (Vector3 point)
	{
		return plane_two_super_bullet_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneTwoSuperBullet (HeroBulletInf obj)
	{
		return plane_two_super_bullet_pool.Destroy (obj);
	}
	//------------------------------------------------
	public HeroBulletInf InitializePlaneThreeBulletOne (Vector3 point)
	{
		return plane_three_bullet01_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeBulletOne (HeroBulletInf obj)
	{
		return plane_three_bullet01_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneThreeBulletTwo (Vector3 point)
	{
		return plane_three_bullet02_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeBulletTwo (HeroBulletInf obj)
	{
		return plane_three_bullet02_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneThreeBulletThree (Vector3 point)
	{
		return plane_three_bullet03_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeBulletThree (HeroBulletInf obj)
	{
		return plane_three_bullet03_pool.Destroy (obj);
	}
	public HeroBulletInf InitializePlaneThreeBulletThreeTwo (Vector3 point)
	{
		// Served by the 032 pool, separate from plane_three_bullet03_pool.
		return plane_three_bullet032_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeBulletThreeTwo (HeroBulletInf obj)
	{
		return plane_three_bullet032_pool.Destroy (obj);
	}
	
	public HeroBulletInf InitializePlaneThreeBulletThreeThree (Vector3 point)
	{
		// Served by the 033 pool.
		return plane_three_bullet033_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeBulletThreeThree (HeroBulletInf obj)
	{
		return plane_three_bullet033_pool.Destroy (obj);
	}

	public HeroBulletInf InitializePlaneThreeBulletFour (Vector3 point)
	{
		return plane_three_bullet04_pool.Spawn (point, Quaternion.identity);
	}
	public bool KillPlaneThreeBulletFour (HeroBulletInf obj)
	{
		return plane_three_bullet04_pool.Destroy (obj);
	}
	//---------------------------------------
	public HeroBulletInf InitializeSmallPlaneOneBullet (Vector3 point)
	{
		// Small plane bullets spawn at point with no rotation, like the other hero bullets.
		return smallPlaneOneBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillSmallPlaneOneBullet (HeroBulletInf obj)
	{
		return smallPlaneOneBulletPool.Destroy (obj);
	}
	public HeroBulletInf InitializeSmallPlaneTwoBullet (Vector3 point)
	{
		return smallPlaneTwoBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillSmallPlaneTwoBullet (HeroBulletInf obj)
	{
		return smallPlaneTwoBulletPool.Destroy (obj);
	}
	public HeroBulletInf InitializeSmallPlaneThreeBullet (Vector3 point)
	{
		return smallPlaneThreeBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillSmallPlaneThreeBullet (HeroBulletInf obj)
	{
		return smallPlaneThreeBulletPool.Destroy (obj);
	}

	/// <summary>
	/// The spawn point is jittered so repeated hits do not stack. UnityEngine.Random.Range with
	/// ints excludes the upper bound, so x shifts by -15 to 14 and y by 20 to 29. z is forced to
	/// -500 regardless of the input, e.g. (100, 200, 0) can become (93, 225, -500).
	/// </summary>
	public GameObject InitializeEnemyHurtEffect (Vector3 point)
	{
		point.x += UnityEngine.Random.Range (-15,15);
		point.y += UnityEngine.Random.Range (20,30);
		point.z = -500;
		return enemyHurtEffectPool.Spawn (point, Quaternion.identity);
	}
	public bool KillEnemyHurtEffect (GameObject obj)
	{
		// Returns the effect to its pool. RecyclePoolObj reaches it by matching
		// enemyHurtEffectTargetName.
		return enemyHurtEffectPool.Destroy (obj);
	}
	public GameObject InitializeHeroHurtEffect (Vector3 point)
	{
		// Unlike the enemy hit effect, the hero hit effect keeps the given point unchanged, z
		// included.
		return heroHurtEffectPool.Spawn (point, Quaternion.identity);
	}
	public bool KillHeroHurtEffect (GameObject obj)
	{
		return heroHurtEffectPool.Destroy (obj);
	}

	public GameObject InitializePropPower (Vector3 point)
	{
		// Pickups spawn at point with no rotation. Each type has its own pool and its own
		// RecyclePropsPoolObj branch.
		return gamePropsPowerPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropPower (GameObject obj)
	{
		return gamePropsPowerPool.Destroy (obj);
	}

	public GameObject InitializePropLife (Vector3 point)
	{
		return gamePropsLifePool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropLife (GameObject obj)
	{
		return gamePropsLifePool.Destroy (obj);
	}

	public GameObject InitializePropWingPlane (Vector3 point)
	{
		return gamePropsWingPlanePool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropWingPlane (GameObject obj)
	{
		return gamePropsWingPlanePool.Destroy (obj);
	}

	public GameObject InitializePropShield (Vector3 point)
	{
		return gamePropsShieldPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropShield (GameObject obj)
	{
		return gamePropsShieldPool.Destroy (obj);
	}

	public GameObject InitializePropMoneyNormal (Vector3 point)
	{
		// Normal money has the largest pickup pool, 50 instances.
		return gamePropsMoneyNormalPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropMoneyNormal (GameObject obj)
	{
		return gamePropsMoneyNormalPool.Destroy (obj);
	}

	public GameObject InitializePropMoneyGold (Vector3 point)
	{
		// Gold money pool, 25 instances.
		return gamePropsMoneyGoldPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropMoneyGold (GameObject obj)
	{
		return gamePropsMoneyGoldPool.Destroy (obj);
	}

	public GameObject InitializePropBreaker (Vector3 point)
	{
		return gamePropsBreakerPool.Spawn (point, Quaternion.identity);
	}
	public bool KillPropBreaker (GameObject obj)
	{
		return gamePropsBreakerPool.Destroy (obj);
	}
	
	public GameObject InitializeLaserOneEffect (Vector3 point)
	{
		// Laser effect spawns at point with no rotation from a pool of 50.
		return laserOneEffectPool.Spawn (point, Quaternion.identity);
	}
	public bool KillLaserOneEffect (GameObject obj)
	{
		return laserOneEffectPool.Destroy (obj);
	}
	
	public GameObject InitializeBombBullet (Vector3 point)
	{
		// Each bomb pool holds 2 instances, and the three pools are independent of each other.
		return bombBulletPool.Spawn (point, Quaternion.identity);
	}
	public bool KillBombBullet (GameObject obj) {
		return bombBulletPool.Destroy (obj);
	}
	public GameObject InitializeBombBullet2 (Vector3 point)
	{
		return bombBulletPool2.Spawn (point, Quaternion.identity);
	}
	public bool KillBombBullet2 (GameObject obj) {
		return bombBulletPool2.Destroy (obj);
	}
	public GameObject InitializeBombBullet3 (Vector3 point)
	{
		return bombBulletPool3.Spawn (point, Quaternion.identity);
	}
	public bool KillBombBullet3 (GameObject obj) {
		return bombBulletPool3.Destroy (obj);
	}
	/// <summary>
	/// Returns the assigned prefab reference itself; it is not pooled or instantiated here.
	/// </summary>
	public GameObject getEffectAddProps()
	{
		return _effectAddPorps;
	}
}
