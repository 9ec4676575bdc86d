// Jobs 20 (boss fight) and 24 (boss mode), and the rules the bosses rest on. The heroes' fire is held
// (the game's own switch), so the tests' hits through EnemyNormalControl are all that hurt a boss.
using System.Linq;
using com.velbedor.tools;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives frames through Engine, and the frame counts given to RunUntil are upper bounds:
/// a wait that runs out fails the test. LoadBossMode sets the boss game mode before the scene loads
/// with its map, stops the heroes' fire, then steps once so levelBossMode(Clone) can be found.
/// SpawnBoss instead loads a scene without a map and places a single boss group. Phase tells a
/// boss's stage by which BossPath component is enabled, so a phase change shows up as a change of
/// that component's type.
/// </summary>
public class BossTests : World
{
	static Transform LoadBossMode()
	{
		StateManger.getInstance().SetGameMode(eGameMode.boss);
		GameSceneFixture.Load(withMap: true);
		GameLogicManager.getInstance.setHeroFireLauncher(false);
		Engine.Step();
		return GameObject.Find("levelBossMode(Clone)").transform;
	}

	/// <summary>A boss group as the maps hold it, its activation mark on the top edge of the screen.</summary>
	static EnemyNormalControl SpawnBoss(int boss)
	{
		GameSceneFixture.Load();
		GameLogicManager.getInstance.setHeroFireLauncher(false);
		Object group = Object.Instantiate(Resources.Load("Level/Parts/bossGroup" + boss), new Vector3(0, StateManger.MAP_INITIAL_Y, 0), Quaternion.identity);
		return ((GameObject)group).transform.Find("boss").GetComponent<EnemyNormalControl>();
	}

	static BossPath Phase(Component boss)
	{
		// FirstOrDefault gives null while no path is enabled, as before the boss starts. If more
		// than one were enabled, the first in component order would be taken.
		return boss.GetComponents<BossPath>().FirstOrDefault(p => p.enabled);
	}

	[Fact]
	public void Boss_fight_runs_battle_one_transforms_at_half_hp_runs_battle_two_and_dies()
	{
		Transform level = LoadBossMode();
		GameObject banner = level.Find("banner").gameObject;
		EnemyNormalControl crab = level.Find("stage1/group/boss").GetComponent<EnemyNormalControl>();
		BossBase boss = crab.GetComponent<BossRadCrab>();
		// The banner has to show within 300 frames and hide again within 40 more; only after that
		// does the crab become active.
		Assert.True(Engine.RunUntil(() => banner.activeSelf, 300));
		Assert.True(Engine.RunUntil(() => !banner.activeSelf, 40));
		Assert.True(Engine.RunUntil(() => crab.gameObject.activeInHierarchy, 300));
		Assert.True(boss.isInScene());
		// While isInScene holds, the crab is still entering, so this hit of 100 is ignored and HP
		// stays at its full 1000.
		crab.Hurt(100, Buttle_Owner_Type.HERO_ONE);
		Assert.Equal(1000f, crab.GetHP());

		Assert.True(Engine.RunUntil(() => Phase(boss) is Boss2PathBattle1SuperSector, 240));
		// 500 of 1000 brings the crab to half HP, and the change to battle two starts at once. The
		// Variable animation plays, and the 100 that lands during it is ignored, leaving 500.
		crab.Hurt(500, Buttle_Owner_Type.HERO_ONE);
		Assert.Equal("Variable", boss._animation.animationName);
		crab.Hurt(100, Buttle_Owner_Type.HERO_ONE);
		Assert.Equal(500f, crab.GetHP());

		// Battle two begins within 60 frames with its own path and the Standby02 animation.
		Assert.True(Engine.RunUntil(() => Phase(boss) is Boss2PathBattle2Center, 60));
		Assert.Equal("Standby02", boss._animation.animationName);
		BulletDelayRotate bullet = null;
		// The assignment inside the lambda keeps the first enabled BulletDelayRotate found within
		// 900 frames, so the checks after the wait can use it.
		Assert.True(Engine.RunUntil(() => (bullet = Object.FindObjectsOfType(typeof(BulletDelayRotate)).Cast<BulletDelayRotate>().FirstOrDefault(b => b.enabled)) != null, 900));
		Vector3 fired = bullet.transform.position;
		Engine.Step();
		Assert.NotEqual(fired, bullet.transform.position);
		// each shot of the volley flies out, then swings on from where it is, with no jump
		BulletDelayRotate[] shots = Object.FindObjectsOfType(typeof(BulletDelayRotate)).Cast<BulletDelayRotate>().Where(b => b.enabled).ToArray();
		Vector3[] at = shots.Select(b => b.transform.position).ToArray();
		for (int frame = 0; frame < 80; frame++)
		{
			Engine.Step();
			for (int i = 0; i < shots.Length; i++)
			{
				// Under 30 units a frame is under 900 units a second at 30 frames a second, so any
				// jump to a new spot fails here.
				Assert.True(Vector3.Distance(shots[i].transform.position, at[i]) < 30);
				at[i] = shots[i].transform.position;
			}
		}

		// The last 500 takes HP from 500 to 0. The boss dies at once, and its group, the parent,
		// is switched off.
		crab.Hurt(500, Buttle_Owner_Type.HERO_ONE);
		Assert.True(crab.GetIsDie());
		Assert.False(crab.transform.parent.gameObject.activeSelf);
		ScoreData score = GameScoreManager.getInstance().GetCurrentScoreData(eHeroType.playerOne);
		Assert.Equal(1, score.killBossEnemyNum);
		// The kill drops gold. Once a coin is eaten within 90 frames, the level score must exceed
		// its value at the kill by exactly eatGameMoneyNum.
		Assert.NotNull(GameObject.Find("prop_money_gold(Clone)"));
		int killed = score.currentLevelScore;
		Assert.True(Engine.RunUntil(() => score.eatGameMoneyNum > 0, 90));
		Assert.Equal(killed + score.eatGameMoneyNum, score.currentLevelScore);
	}

	[Fact]
	public void Boss_mode_sends_in_the_next_boss_when_one_dies()
	{
		Transform level = LoadBossMode();
		EnemyNormalControl first = level.Find("stage1/group/boss").GetComponent<EnemyNormalControl>();
		GameObject second = level.Find("stage2/group/boss").gameObject;
		// isCol turning true marks the first boss as hittable. After 30 more frames the second
		// boss is still off, which shows the next boss waits on a death, not on time.
		Assert.True(Engine.RunUntil(() => first.GetComponent<BossBase>().isCol(), 300));
		Engine.Run(30);
		Assert.False(second.activeInHierarchy);

		// 1000 is the crab's full HP, so one hit kills it. The second boss must then arrive within
		// 30 frames and still be in its entry.
		first.Hurt(1000, Buttle_Owner_Type.HERO_ONE);
		Assert.True(Engine.RunUntil(() => second.activeInHierarchy, 30));
		Assert.True(second.GetComponent<BossRadRotate>().isInScene());
	}

	[Fact]
	public void Phases_of_battle_one_run_in_turn()
	{
		EnemyNormalControl plane = SpawnBoss(5);
		Assert.True(Engine.RunUntil(() => Phase(plane) != null, 90));
		// Only changes of type are recorded, so staying in one phase adds nothing. The wait ends
		// at four entries, and the fourth must be Center again.
		System.Collections.Generic.List<System.Type> order = new System.Collections.Generic.List<System.Type> { Phase(plane).GetType() };
		Assert.True(Engine.RunUntil(() =>
		{
			if (Phase(plane) != null && Phase(plane).GetType() != order.Last())
				order.Add(Phase(plane).GetType());
			return order.Count == 4;
		}, 400));
		Assert.Equal(new[] { typeof(Boss5PathBattle1Center), typeof(Boss5PathBattle1SuperSector), typeof(Boss5PathBattle1Blast), typeof(Boss5PathBattle1Center) }, order);
	}

	[Fact]
	public void Black_hole_and_wingmen_that_the_crab_put_out_go_with_it()
	{
		EnemyNormalControl crab = LoadBossMode().Find("stage1/group/boss").GetComponent<EnemyNormalControl>();
		// The black hole appears during battle one. The hit of 500 then brings the crab to half
		// HP, and the wingmen must come out within 120 frames.
		Assert.True(Engine.RunUntil(() => GameObject.Find("blackHole(Clone)") != null, 300));
		crab.Hurt(500, Buttle_Owner_Type.HERO_ONE);
		Assert.True(Engine.RunUntil(() => GameObject.Find("wingmanR(Clone)") != null, 120));
		GameObject wingman = GameObject.Find("wingmanL(Clone)");
		// The wingmen sit under the game's control object, not under the crab. The checks after
		// the kill therefore show they are removed even though they are not the crab's children.
		Assert.Same(BJGameTools.getInstance().getControlGame().transform, wingman.transform.parent);

		crab.Hurt(500, Buttle_Owner_Type.HERO_ONE);
		Engine.Step();
		Assert.Null(GameObject.Find("blackHole(Clone)"));
		// Assert.True with == is used because Unity's equality reports a destroyed object as null
		// while the C# reference is still set.
		Assert.True(wingman == null);
	}

	[Fact]
	public void Rotating_boss_shares_its_damage_with_its_wingmen_and_a_spent_one_rams_the_hero()
	{
		EnemyNormalControl boss = SpawnBoss(3);
		// Each letter of LRUD names a child under core, giving four wingmen in that order.
		EnemyWingmanControl[] wingmen = "LRUD".Select(c => boss.transform.Find("core/" + c).GetComponent<EnemyWingmanControl>()).ToArray();
		// Waits until player one's plane exists and the boss is hittable before landing the hit.
		Assert.True(Engine.RunUntil(() => BJGameTools.getInstance().getPlayerOne() != null && boss.GetComponent<BossBase>().isCol(), 300));
		// The full 400 comes off the boss's 1000, and none of the wingmen reports being hurt.
		boss.Hurt(400, Buttle_Owner_Type.HERO_ONE);
		Assert.Equal(600f, boss.GetHP());
		Assert.DoesNotContain(wingmen, w => w.isHurt());

		// The first wingman, core/L, must move from the boss to the control object within 15
		// frames. Within 150 frames after that, it must be gone or within 100 units of the hero.
		Transform ram = wingmen[0].transform;
		Transform hero = BJGameTools.getInstance().getPlayerOne().transform;
		Assert.True(Engine.RunUntil(() => ram.parent == BJGameTools.getInstance().getControlGame().transform, 15));
		// ram == null covers a wingman destroyed on contact, using Unity's null check for
		// destroyed objects.
		Assert.True(Engine.RunUntil(() => ram == null || Vector3.Distance(ram.position, hero.position) < 100, 150));
	}

	[Fact]
	public void Level_map_sends_its_wave_then_stops_on_the_boss_tile_as_the_boss_arrives()
	{
		// Normal difficulty with level index 2 loads level2_N. Its normal enemy branch becomes
		// active, while the easy and twos branches stay off.
		StateManger.getInstance().setDifficultyModeState(eDifficultyModeState.normall);
		GameMapManager.getInstance().SetCurrentLevelIndex(2);
		GameSceneFixture.Load(withMap: true);
		GameLogicManager.getInstance.setHeroFireLauncher(false);
		Engine.Step();
		Transform level = GameObject.Find("level2_N(Clone)").transform;
		GameObject enemy = level.Find("enemys/normal/middle/enemy").gameObject;
		Assert.False(level.Find("enemys/easy").gameObject.activeSelf);
		Assert.True(Engine.RunUntil(() => enemy.activeInHierarchy, 250));
		Assert.False(level.Find("enemys/twos").gameObject.activeSelf);

		ScrollMap map = level.Find("map").GetComponent<ScrollMap>();
		GameObject boss = level.Find("boss/group/boss").gameObject;
		// The boss must appear within 200 frames. The boss tile's y must then lie within 500/30,
		// about 16.7 units, of MAP_INITIAL_Y; that is what 500 units a second covers in one frame
		// at 30 frames a second.
		Assert.True(Engine.RunUntil(() => boss.activeInHierarchy, 200));
		Assert.IsType<BossRadRotate>(boss.GetComponent<BossBase>());
		Vector3 tile = map.getBossMapTransform().position;
		Assert.Equal(StateManger.MAP_INITIAL_Y, tile.y, 500f / 30);
		// The boss group stands within 1 unit of the tile, and ten frames later the tile has not
		// moved, so the map has stopped scrolling.
		Assert.Equal(tile.y, boss.transform.parent.position.y, 1);
		Engine.Run(10);
		Assert.Equal(tile, map.getBossMapTransform().position);
	}
}
