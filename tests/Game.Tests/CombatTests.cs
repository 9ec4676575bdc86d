/*
 * Combat tests load a game scene through GameSceneFixture, spawn enemy prefabs and step frames
 * through Engine, checking hits, score, pools, bullets and sounds. SpawnEnemy takes the child
 * named enemy from a spawned prefab and calls StartBoss on it, so it begins its entry without a
 * map. Kill waits two seconds for earlier shots to clear, places an enemy 700 units above the
 * plane, and expects it dead within 150 frames. Scores are kept per hero by GameScoreManager and
 * build up through a test, so later checks include earlier kills.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : World
{
	static EnemyNormalControl SpawnEnemy(string prefab, Vector3 at)
	{
		EnemyNormalControl enemy = GameSceneFixture.Spawn(prefab, at).transform.Find("enemy").GetComponent<EnemyNormalControl>();
		enemy.GetComponent<BossBase>().StartBoss();
		return enemy;
	}

	/// <summary>Waits until what is in the air has gone, then sends an enemy at the plane and sees it die.</summary>
	static void Kill(HeroControlBase hero)
	{
		Engine.RunSeconds(2f);
		EnemyNormalControl enemy = SpawnEnemy("enemy_small01", hero.transform.position + new Vector3(0, 700, 0));
		Assert.True(Engine.RunUntil(() => enemy.GetIsDie(), 150));
	}

	[Fact]
	public void Hero_fires_hits_and_kills_an_enemy_for_score()
	{
		GameSceneFixture.Load(3);
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 300));
		HeroControlBase hero = BJGameTools.getInstance().getPlayerOne().GetComponent<HeroControlBase>();
		Transform turrets = hero.transform.Find("small_launcher_item");
		// Every turret under small_launcher_item is switched off, so the first kill can only come
		// from the main gun.
		foreach (Transform turret in turrets)
			turret.gameObject.SetActive(false);

		// the main gun
		EnemyNormalControl enemy = SpawnEnemy("enemy_small01", hero.transform.position + new Vector3(0, 700, 0));
		// HP dropping below 30 within 60 frames shows the shots land; the death must follow within
		// 60 more.
		Assert.True(Engine.RunUntil(() => enemy.GetHP() < 30, 60));
		Assert.True(Engine.RunUntil(() => enemy.GetIsDie(), 60));

		// A small enemy is worth 100 to its killer, and its death blast is placed where the enemy
		// stood.
		Assert.Equal(100, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
		GameObject blast = GameObject.Find("enemy_small01_die(Clone)");
		Assert.Equal(enemy.transform.position, blast.transform.position);
		// Five frames later, the enemy's group is switched off.
		Engine.Run(5);
		Assert.False(enemy.transform.parent.gameObject.activeSelf);

		// the first wing planes' rockets
		hero.transform.Find("launcher").gameObject.SetActive(false);
		hero.ChangeSmallPlane(hero.gameObject, ePropWingPlaneType.one);
		Kill(hero);
		Assert.NotNull(GameObject.Find("WingPlaneRocket01(Clone)"));

		// the laser turret
		hero.ChangeSmallPlane(hero.gameObject, ePropWingPlaneType.normal);
		turrets.Find("laser").gameObject.SetActive(true);
		Kill(hero);
		// Three small kills at 100 each make 300: the main gun, the rockets, then the laser.
		Assert.Equal(300, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
		// its next shot grows from the muzzle again
		BoxCollider2D beam = ((HeroFreeLaserBullet)Object.FindObjectOfType(typeof(HeroFreeLaserBullet))).GetComponent<BoxCollider2D>();
		Assert.True(Engine.RunUntil(() => beam.size.y == 0, 600));
		Assert.True(Engine.RunUntil(() => beam.size.y > 0, 600));
		Assert.True(beam.size.y < 50);
	}

	[Fact]
	public void Enemy_launcher_fires_its_fan_along_the_bullet_angles()
	{
		GameSceneFixture.Load();
		Engine.Step();
		// The enemy is placed at y 2900. Its three shots are taken once EnemyBulletParent holds
		// exactly three children, within 90 frames.
		SpawnEnemy("enemy_small01", new Vector3(0, 2900, 0));
		Transform parent = GameObject.Find("EnemyBulletParent").transform;
		EnemyBulletStack[] volley = null;
		Assert.True(Engine.RunUntil(() => (volley = parent.Cast<Transform>().Select(t => t.GetComponent<EnemyBulletStack>()).ToArray()).Length == 3, 90));
		Vector3[] from = volley.Select(b => b.transform.position).ToArray();

		Engine.Run(5);
		// The rounded z angles must be 150, 180 and 210: a fan 30 degrees either side of straight
		// down.
		float[] angles = volley.Select(b => (float)System.Math.Round(b.transform.eulerAngles.z)).OrderBy(a => a).ToArray();
		Assert.Equal(new float[] { 150, 180, 210 }, angles);
		// Each shot moves 50 units in five frames along (-sin a, cos a). At 180 that is (0, -1),
		// straight down; at 150 it is (-0.5, -0.866).
		for (int i = 0; i < 3; i++)
		{
			float a = volley[i].transform.eulerAngles.z * Mathf.PI / 180;
			Vector3 moved = volley[i].transform.position - from[i];
			Assert.Equal(50f, moved.magnitude, 2);
			Assert.Equal(-Mathf.Sin(a), moved.x / 50f, 3);
			Assert.Equal(Mathf.Cos(a), moved.y / 50f, 3);
		}
	}

	[Fact]
	public void Pools_fill_as_asked_and_reuse_what_comes_back()
	{
		// The bomb pool is filled with two, and PrePopulate hands back the name of what it made.
		GameObjectPool pool = new GameObjectPool((GameObject)Resources.Load("Prefabs/bomb"), 2, null, false);
		Assert.Equal("bomb(Clone)", pool.PrePopulate(2));
		Assert.Equal(2, pool.getAvailableNum());
		GameObject a = pool.Spawn(new Vector3(5, 6, 0), Quaternion.identity);
		GameObject b = pool.Spawn();
		// The third Spawn goes past the two objects made up front. It still gives a new active
		// object, distinct from the others, and leaves none available.
		GameObject c = pool.Spawn();
		Assert.Equal(new Vector3(5, 6, 0), a.transform.position);
		Assert.Equal(0, pool.getAvailableNum());
		Assert.True(a.activeSelf && b.activeSelf && c.activeSelf && a != b && b != c);

		// Returning b succeeds once and fails the second time. b is switched off, and the next
		// Spawn hands the same object back.
		Assert.True(pool.Destroy(b));
		Assert.False(pool.Destroy(b));
		Assert.False(b.activeSelf);
		Assert.Same(b, pool.Spawn());

		// The hero bullet pool reports 1 available after being filled with 50, unlike the plain
		// pool above, which reported 2 after 2.
		HeroBulletPool heroBullets = new HeroBulletPool((GameObject)Resources.Load("Prefabs/hero_bullets/plane_one_bullet01"), 50, null, false);
		heroBullets.PrePopulate(50);
		Assert.Equal(1, heroBullets.getAvailableNum());
	}

	[Fact]
	public void Enemy_bullet_off_screen_goes_back_and_comes_again_with_another_pattern()
	{
		GameSceneFixture.Load();
		Engine.Step();
		// Angle 180 sends the shot downward, so y falls from 2560. The shot must leave the screen
		// and switch off within 30 more frames.
		EnemyBulletStack bullet = EnemyFireManger.getInstance().getBulletFormPool("enemy_bullet", buttle_type.enemy_buttle_one, new Vector3(0, 2560, 0));
		EnemyBulletBase shot = bullet.getBulletBase();
		shot.setAngle(180);
		shot.setSpeed(600);
		shot.setAccelerometer(100);
		shot.setSpeedMax(900);
		shot.beginTrachUpdate();
		Engine.Run(10);
		// 700, 800, then 900 a second at most: 290 in ten frames
		Assert.Equal(2270f, bullet.transform.position.y, 2);
		Assert.True(Engine.RunUntil(() => !bullet.gameObject.activeSelf, 30));

		// The pool hands back the same object for another bullet type, now with
		// ButtleRotateForward off. With no angle set it moves up: 300 a second for three frames at
		// 30 frames a second is 30 units, from 2560 to 2590. So the earlier angle of 180 was not
		// kept.
		EnemyBulletStack again = EnemyFireManger.getInstance().getBulletFormPool("enemy_bullet", buttle_type.enemy_bullet_normal, new Vector3(0, 2560, 0));
		Assert.Same(bullet, again);
		Assert.False(again.ButtleRotateForward.enabled);
		again.getBulletBase().setSpeed(300);
		again.getBulletBase().beginTrachUpdate();
		Engine.Run(3);
		Assert.Equal(2590f, again.transform.position.y, 2);
		// A name with no pool behind it gives null.
		Assert.Null(EnemyFireManger.getInstance().getBulletFormPool("enemy_laser", buttle_type.enemy_bullet_normal, Vector3.zero));
	}

	[Fact]
	public void Hits_count_after_the_entry_and_the_killer_scores()
	{
		GameSceneFixture.Load(1, 3);
		Engine.Step();
		// The large enemy's HP is 200, and the 50 taken during its entry leaves it there; once
		// isInScene turns false, hits count.
		EnemyNormalControl enemy = SpawnEnemy("enemy_large01", new Vector3(0, 2900, 0));
		GameObject group = enemy.transform.parent.gameObject;
		enemy.Hurt(50, Buttle_Owner_Type.HERO_ONE);
		Assert.Equal(200f, enemy.GetHP());
		Assert.True(Engine.RunUntil(() => !enemy.GetComponent<BossBase>().isInScene(), 60));

		// 50 brings it to 150, and player two's 150 kills it. All 1000 points and the large-kill
		// count go to player two, while player one keeps 0.
		enemy.Hurt(50, Buttle_Owner_Type.HERO_ONE);
		Assert.Equal(150f, enemy.GetHP());
		enemy.Hurt(150, Buttle_Owner_Type.HERO_TWO);
		Assert.True(enemy.GetIsDie());
		ScoreData two = GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerTwo);
		Assert.Equal(1000, two.currentLevelScore);
		Assert.Equal(1, two.killLargerEnemyNum);
		Assert.Equal(0, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
		Assert.NotNull(GameObject.Find("enemy_large01_die(Clone)"));
		// The group is still on after half a second and off by 0.8 seconds.
		Engine.RunSeconds(0.5f);
		Assert.True(group.activeSelf);
		Engine.RunSeconds(0.3f);
		Assert.False(group.activeSelf);

		// player two's plane three: its super shots, then its third wing planes' laser
		Assert.True(Engine.RunUntil(() => StateManger.getInstance().GameState == eGame_World_State.playing, 300));
		HeroControlBase hero = BJGameTools.getInstance().getPlayerTwo().GetComponent<HeroControlBase>();
		// Both planes' wing launchers and player one's main launcher are switched off, and player
		// two's normal main gun is disabled. With launcher level 2, only player two's super shots
		// can score.
		foreach (GameObject plane in new[] { BJGameTools.getInstance().getPlayerOne(), hero.gameObject })
			plane.transform.Find("small_launcher_item").gameObject.SetActive(false);
		BJGameTools.getInstance().getPlayerOne().transform.Find("launcher").gameObject.SetActive(false);
		hero.transform.Find("launcher").GetComponent<HeroLauncherNormal>().enabled = false; // the main gun; main_super2 fires on
		StateManger.getInstance().PlayTwoLauncherLevel = 2;
		Kill(hero);
		// 1000 from the large enemy plus 100 for this small one.
		Assert.Equal(1100, two.currentLevelScore);
		hero.ChangeSmallPlane(hero.gameObject, ePropWingPlaneType.three);
		// The target is placed 700 above the right plane of the third wing set, and one more kill
		// of 100 brings the score to 1200.
		enemy = SpawnEnemy("enemy_small01", hero.transform.Find("small_item/small_item_three/right").position + new Vector3(0, 700, 0));
		Assert.True(Engine.RunUntil(() => enemy.GetIsDie(), 150));
		Assert.Equal(1200, two.currentLevelScore);
		Assert.Equal(0, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
	}

	[Fact]
	public void One_shot_sounds_play_from_the_pool_as_the_sound_setting_says()
	{
		GameSceneFixture.Load();
		Engine.Step();
		// The enemy-die sound plays after a step. Once sound is turned off, the hero-hurt sound
		// object still appears but is not playing.
		AutoPlayManage.getInstance().playEnemyDieAudio();
		Engine.Step();
		Assert.True(GameObject.Find("sound_EnemyDie(Clone)").audio.isPlaying);
		StateManger.getInstance().setSoundOpen(false);
		AutoPlayManage.getInstance().playHeroHurt();
		Engine.Step();
		Assert.False(GameObject.Find("sound_HeroHurt(Clone)").audio.isPlaying);
		// After 1.1 seconds the enemy-die sound object can no longer be found.
		Engine.RunSeconds(1.1f);
		Assert.Null(GameObject.Find("sound_EnemyDie(Clone)"));
	}
}
