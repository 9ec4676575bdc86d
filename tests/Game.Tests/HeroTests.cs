/*
 * Runs one-player games of plane 1 and tests the hero: movement and the screen-edge clamp, hits,
 * lives, props, the super state at full power, and the breaker bomb. StartPlaying loads the scene
 * and waits for the playing state and one more frame. The other helpers take bullets, props and an
 * enemy from the pools as the game does, place them on the hero's path, and step the engine so the
 * collision resolves. The static properties read the singletons again on every use, so after a
 * death Hero returns the new plane.
 */
using UnityEngine;
using Xunit;

public class HeroTests : World
{
	static StateManger State
	{
		get { return StateManger.getInstance(); }
	}

	static CurrentPlayerItemData P1
	{
		get { return State.GetCurrentPlayerItemData(eHeroType.playerOne); }
	}

	static HeroOneControl Hero
	{
		// This lookup is repeated on each use, so after the hero dies it finds the plane that
		// replaced it.
		get { return BJGameTools.getInstance().getPlayerOne().GetComponent<HeroOneControl>(); }
	}

	/// <summary>A one-player run of plane 1, from the scene load until the hero has flown in and play began.</summary>
	static HeroOneControl StartPlaying()
	{
		FirstScene.Sdk();
		GameSceneFixture.Load();
		Assert.True(Engine.RunUntil(() => State.GameState == eGame_World_State.playing, 300));
		Engine.Step();
		return Hero;
	}

	/// <summary>Waits until the shield the hero came in with has closed.</summary>
	static void ShieldDown(HeroOneControl hero)
	{
		// The shield counts as closed once its parent object is inactive; the wait is capped at
		// 600 frames.
		Assert.True(Engine.RunUntil(() => !hero.shieldEffect.transform.parent.gameObject.activeSelf, 600));
	}

	/// <summary>An enemy bullet of the given attack on the hero, from the pool as a launcher takes it.</summary>
	static EnemyBulletStack Shoot(HeroOneControl hero, float atk)
	{
		// The bullet is placed right on the hero, and its attack is set before the step so the hit
		// uses that value.
		EnemyBulletStack bullet = EnemyFireManger.getInstance().getBulletFormPool("enemy_bullet", buttle_type.enemy_bullet_normal, hero.transform.position);
		bullet.getBulletBase().setAtk(atk);
		Engine.Step();
		return bullet;
	}

	/// <summary>
	/// A single step after the move is enough for the hero to pick the prop up, since it sits right
	/// on the plane.
	/// </summary>
	static GameObject Drop(GameObject prop, Vector3 at)
	{
		prop.transform.position = at;
		Engine.Step();
		return prop;
	}

	static EnemyNormalControl EnemyOnScreen()
	{
		EnemyNormalControl enemy = GameSceneFixture.Spawn("enemy_large01", new Vector3(0, 2900, 0)).transform.Find("enemy").GetComponent<EnemyNormalControl>();
		enemy.GetComponent<BossBase>().StartBoss();
		// Spawned high at y 2900, the enemy counts as come in once isInScene turns false, the
		// point the tests wait for.
		Assert.True(Engine.RunUntil(() => !enemy.GetComponent<BossBase>().isInScene(), 60));
		return enemy;
	}

	// Job 12
	[Fact]
	public void Stick_and_keys_move_the_hero_and_the_screen_edge_holds_it_50_px_inside()
	{
		Transform plane = StartPlaying().transform;
		GameObject sdk = GameObject.Find("BXSDK");
		Vector3 start = plane.position;
		// The first of the five values is the stick's x: one step at -1 moves the plane 100/30,
		// about 3.333 units, left, and three seconds push it to the clamp 50 px from the left
		// edge.
		sdk.SendMessage("ReceiveAnyAxis", "-1;0;0;0;0");
		Engine.Step();
		Assert.Equal(start.x - 100f / 30f, plane.position.x, 3);
		Assert.Equal(start.y, plane.position.y);
		Engine.RunSeconds(3);
		Assert.Equal(50f, Camera.main.WorldToScreenPoint(plane.position).x, 2);

		// Android's up is a negative y
		sdk.SendMessage("ReceiveAnyAxis", "0;-1;0;0;0");
		Engine.RunSeconds(3);
		// Held up for three seconds, the plane stops 50 px below the top edge of the screen.
		Assert.Equal(Screen.height - 50f, Camera.main.WorldToScreenPoint(plane.position).y, 2);

		sdk.SendMessage("ReceiveAnyAxis", "0;0;0;0;0");
		// With the stick at rest, D and S move the plane right and down, away from the top-left
		// corner, so both coordinates leave the clamp.
		Input.SetKey(KeyCode.D, true);
		Input.SetKey(KeyCode.S, true);
		Engine.Run(10);
		Vector3 moved = Camera.main.WorldToScreenPoint(plane.position);
		Assert.True(moved.x > 50f && moved.y < Screen.height - 50f);
	}

	[Fact]
	public void Only_play_and_the_delay_after_a_win_move_the_hero()
	{
		Transform plane = StartPlaying().transform;
		Input.SetKey(KeyCode.D, true);
		// For five frames in each of over, lose and pause, D held down does not move the plane; in
		// winDelayTime it does.
		foreach (eGame_World_State state in new[] { eGame_World_State.over, eGame_World_State.lose, eGame_World_State.pause })
		{
			State.GameState = state;
			float x = plane.position.x;
			Engine.Run(5);
			Assert.Equal(x, plane.position.x);
		}
		State.GameState = eGame_World_State.winDelayTime;
		float before = plane.position.x;
		Engine.Run(5);
		Assert.True(plane.position.x > before);
	}

	// Job 16
	[Fact]
	public void Hits_wear_the_hero_down_each_death_spends_a_life_and_the_last_loses_the_game()
	{
		HeroOneControl hero = StartPlaying();
		ShieldDown(hero);
		// A hit of 3 on a full 5 leaves 2, and the bar reads 2/5 = 0.4.
		Shoot(hero, 3);
		Assert.Equal(2f, hero.GetHp());
		Assert.Equal(0.4f, combatUIPage.getInstacne.P1HPProgressBar.value, 3);

		// Waiting 0.6 seconds puts this hit past the half-second gap. A hit of 2 takes the last 2
		// points: the plane is destroyed, one life is spent, and the power, breaker and wing props
		// drop.
		Engine.RunSeconds(0.6f);
		Shoot(hero, 2);
		Assert.True(hero == null);
		Assert.Equal(1, P1.lifeNum);
		Assert.Equal("1", combatUIPage.getInstacne.P1LifeLabel.text);
		Assert.NotNull(GameObject.Find("prop_power(Clone)"));
		Assert.NotNull(GameObject.Find("prop_breaker(Clone)"));
		Assert.NotNull(GameObject.Find("prop_wing_plane(Clone)"));

		HeroOneControl second = Hero;
		Assert.Equal(5f, second.GetHp());
		Assert.Equal(1f, combatUIPage.getInstacne.P1HPProgressBar.value);
		ShieldDown(second);
		Shoot(second, 5);
		// The death at lifeNum 1 leaves 0, and the game still plays. Only the next death, down to
		// -1, loses it.
		Assert.Equal(0, P1.lifeNum);
		Assert.Equal(eGame_World_State.playing, State.GameState);

		ShieldDown(Hero);
		Shoot(Hero, 5);
		Assert.Equal(-1, P1.lifeNum);
		Assert.Equal(eGame_World_State.lose, State.GameState);
	}

	[Fact]
	public void Hits_land_only_without_a_shield_half_a_second_apart_and_from_enemies_come_in()
	{
		HeroOneControl hero = StartPlaying();
		// This hit comes while the arrival shield is up and does nothing; the bullet is put back
		// in the pool so it cannot hit once the shield closes.
		GameUpdate.gamePool.RecycleBulletPoolObj(Shoot(hero, 1));
		Assert.Equal(5f, hero.GetHp());

		ShieldDown(hero);
		// A second hit 0.2 seconds after the first is not counted, so hp is 4. Once the gap has
		// passed, the bullet still on the hero lands and hp is 3.
		Shoot(hero, 1);
		Engine.RunSeconds(0.2f);
		Shoot(hero, 1);
		Assert.Equal(4f, hero.GetHp());
		Engine.RunSeconds(0.4f);
		Assert.Equal(3f, hero.GetHp());

		BossBase enemy = GameSceneFixture.Spawn("enemy_large01", hero.transform.position + new Vector3(0, 250, 0)).transform.Find("enemy").GetComponent<BossBase>();
		enemy.StartBoss();
		// An enemy 250 above the hero does no harm while it comes in; one step after isInScene
		// turns false, its contact costs 1 point.
		Assert.True(Engine.RunUntil(() => !enemy.isInScene(), 60));
		Assert.Equal(3f, hero.GetHp());
		Engine.Step();
		Assert.Equal(2f, hero.GetHp());
	}

	// Job 17
	[Fact]
	public void A_killed_enemy_drops_power_and_the_hero_picks_it_up_for_a_launcher_level()
	{
		HeroOneControl hero = StartPlaying();
		EnemyNormalControl enemy = EnemyOnScreen();
		// 1000 damage from the first hero kills the enemy, and a power prop drops at its x and y.
		enemy.Hurt(1000, Buttle_Owner_Type.HERO_ONE);
		GameObject prop = GameObject.Find("prop_power(Clone)");
		Assert.Equal(enemy.transform.position.x, prop.transform.position.x);
		Assert.Equal(enemy.transform.position.y, prop.transform.position.y);

		Drop(prop, hero.transform.position);
		// Picking the prop up raises the launcher level to 1 and turns the prop off.
		Assert.Equal(1, State.PlayOneLauncherLevel);
		Assert.False(prop.activeSelf);

		// a prop bouncing at the screen's left edge turns back in, whatever its random speed
		Vector3 edge = Camera.main.ScreenToWorldPoint(new Vector3(10, Camera.main.pixelHeight / 2f, 0));
		// Prop speed is random, so the check runs twenty times; the start point is 10 px from the
		// left edge at half height, and after one step no prop is left of it.
		for (int i = 0; i < 20; i++)
		{
			GameObject power = GameUpdate.gamePool.InitializePropPower(edge);
			Engine.Step();
			Assert.True(power.transform.position.x >= edge.x);
			GameUpdate.gamePool.RecyclePoolObj(power);
		}

		// a coin falling free drifts up, then falls onto the hero; spawned again, it drifts up first again
		GameObject coin = GameUpdate.gamePool.InitializePropMoneyNormal(hero.transform.position + new Vector3(0, 200, 0));
		coin.GetComponent<propsActionControl>().isFreeMoveDown = true;
		// The coin is picked up once it turns off. The pool then gives back the same object, and
		// its first step goes up again, so its drift starts over.
		Assert.True(Engine.RunUntil(() => !coin.activeSelf, 600));
		Assert.Same(coin, GameUpdate.gamePool.InitializePropMoneyNormal(hero.transform.position + new Vector3(0, 200, 0)));
		coin.GetComponent<propsActionControl>().isFreeMoveDown = true;
		float y = coin.transform.position.y;
		Engine.Step();
		Assert.True(coin.transform.position.y > y);
	}

	[Fact]
	public void Each_prop_gives_its_own_reward()
	{
		HeroOneControl hero = StartPlaying();
		ShieldDown(hero);
		GamePool pool = GameUpdate.gamePool;
		Vector3 at = hero.transform.position;

		Drop(pool.InitializePropShield(at), at);
		// 1.1 seconds after the shield prop, a hit still leaves hp at 5.
		Engine.RunSeconds(1.1f);
		GameUpdate.gamePool.RecycleBulletPoolObj(Shoot(hero, 1));
		Assert.Equal(5f, hero.GetHp());

		ShieldDown(hero);
		Shoot(hero, 2);
		// A hit of 2 leaves 3, and the life prop brings it back to 5 with the bar full.
		Drop(pool.InitializePropLife(at), at);
		Assert.Equal(5f, hero.GetHp());
		Assert.Equal(1f, combatUIPage.getInstacne.P1HPProgressBar.value);

		GameObject money = pool.InitializePropMoneyGold(at);
		// moneyAddNum is set before pickup: 50 goes to both the level score and the money picked
		// up; one more step lets the big-gold sound start.
		money.GetComponent<propsActionControl>().moneyAddNum = 50;
		Drop(money, at);
		Engine.Step();
		Assert.True(GameObject.Find("sound_AddBigGold(Clone)").audio.isPlaying);
		Assert.Equal(50, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
		Assert.Equal(50, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).eatGameMoneyNum);

		Drop(pool.InitializePropBreaker(at), at);
		// A breaker prop can raise the count past BreakerMaxNum, to one above it, and the label
		// shows the same number.
		Assert.Equal(StateManger.BreakerMaxNum + 1, P1.propBreakerNum);
		Assert.Equal((StateManger.BreakerMaxNum + 1).ToString(), combatUIPage.getInstacne.P1InsuranceLabel.text);

		GameObject wing = pool.InitializePropWingPlane(at);
		// The wing type is read before the pickup; only the child of small_item at that index is
		// turned on, and the other two stay off.
		ePropWingPlaneType kind = wing.GetComponent<propsActionControl>().currentPropWingPlaneType;
		Drop(wing, at);
		Assert.Equal(kind, State.HeroOneWinPlaneType);
		Transform sets = hero.transform.Find("small_item");
		for (int i = 0; i < 3; i++)
			Assert.Equal(i == (int)kind, sets.GetChild(i).gameObject.activeSelf);
	}

	// Job 18
	[Fact]
	public void Full_power_turns_the_hero_super_for_a_while_then_one_level_below_the_max()
	{
		HeroOneControl hero = StartPlaying();
		PlayerOneController plane = hero.GetComponent<PlayerOneController>();
		GameObject black = BJGameTools.getInstance().getPlaneChangeBlackEffect();
		Assert.False(black.activeSelf);
		// A coin falling free at (400, 2400) serves as a witness: it stays still through the
		// 0.9-second change and moves again after it, so the change stops the rest of the scene.
		GameObject witness = GameUpdate.gamePool.InitializePropMoneyNormal(new Vector3(400, 2400, 0));
		witness.GetComponent<propsActionControl>().isFreeMoveDown = true;
		Engine.Step();
		// One level below the max, so a single power prop reaches it and starts the super change.
		State.PlayOneLauncherLevel = plane.fireLevelMax - 1;
		Vector3 at = hero.transform.position;

		Drop(GameUpdate.gamePool.InitializePropPower(at), at);
		Assert.Equal(plane.fireLevelMax, State.PlayOneLauncherLevel);
		Assert.Equal("plane_in_super_open", plane.skeletonAnimation.animationName);
		Assert.False(State.GetIsChangePlaneOver());
		Assert.True(black.activeSelf);
		float y = witness.transform.position.y;
		Engine.RunSeconds(0.9f);
		Assert.Equal(y, witness.transform.position.y);

		Engine.RunSeconds(0.2f);
		Assert.Equal(ePlaneState.super, plane.GetCurrentPlaneState());
		Assert.Equal("plane_in_super", plane.skeletonAnimation.animationName);
		Assert.True(State.GetIsChangePlaneOver());
		Assert.False(black.activeSelf);
		Assert.True(witness.transform.position.y > y);

		// at the max a power prop adds nothing
		Drop(GameUpdate.gamePool.InitializePropPower(at), at);
		Assert.Equal(plane.fireLevelMax, State.PlayOneLauncherLevel);
		// The super state lasts at least superStateDelayTime - 1 seconds, and within 40 frames
		// more it closes with the closing animation and drops to one level below the max.
		Engine.RunSeconds(plane.superStateDelayTime - 1f);
		Assert.Equal(ePlaneState.super, plane.GetCurrentPlaneState());
		Assert.True(Engine.RunUntil(() => plane.GetCurrentPlaneState() == ePlaneState.normal, 40));
		Assert.Equal("plane_in_super_guan", plane.skeletonAnimation.animationName);
		Assert.Equal(plane.fireLevelMax - 1, State.PlayOneLauncherLevel);
	}

	// Job 19
	[Fact]
	public void J_fires_a_bomb_that_spends_a_breaker_clears_enemy_bullets_and_kills_enemies_on_screen()
	{
		StartPlaying();
		EnemyNormalControl enemy = EnemyOnScreen();
		// The bullet is placed at (300, 2800) near the enemy. Two frames with J held spend one
		// breaker, turn the bullet off, kill the enemy and add 1000 to the score.
		EnemyBulletStack bullet = EnemyFireManger.getInstance().getBulletFormPool("enemy_bullet", buttle_type.enemy_bullet_normal, new Vector3(300, 2800, 0));
		Input.SetKey(KeyCode.J, true);
		Engine.Run(2);
		Assert.Equal(StateManger.BreakerMaxNum - 1, P1.propBreakerNum);
		Assert.Equal((StateManger.BreakerMaxNum - 1).ToString(), combatUIPage.getInstacne.P1InsuranceLabel.text);
		Assert.False(bullet.gameObject.activeSelf);
		Assert.True(enemy.GetIsDie());
		Assert.Equal(1000, GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne).currentLevelScore);
	}

	[Fact]
	public void One_bomb_at_a_time_and_none_without_breakers()
	{
		StartPlaying();
		Input.SetKey(KeyCode.J, true);
		// After 2.5 seconds with J held, only one breaker has gone, so the next bomb waits for the
		// first. Holding J longer spends them all, and no bomb1 object is left.
		Engine.RunSeconds(2.5f);
		Assert.Equal(StateManger.BreakerMaxNum - 1, P1.propBreakerNum);
		Assert.True(Engine.RunUntil(() => P1.propBreakerNum == StateManger.BreakerMaxNum - 2, 30));
		Engine.RunSeconds(3.5f);
		Assert.Equal(0, P1.propBreakerNum);
		Assert.Null(GameObject.Find("bomb1(Clone)"));

		Input.SetKey(KeyCode.J, false);
		P1.propBreakerNum = 1;
		// With J released and one breaker left, this SDK key-down message fires a bomb just as J
		// does.
		GameObject.Find("BXSDK").SendMessage("ReceiveAnyDownKey", "96;0;0");
		Engine.Step();
		Assert.Equal(0, P1.propBreakerNum);
		Assert.NotNull(GameObject.Find("bomb1(Clone)"));
	}
}
