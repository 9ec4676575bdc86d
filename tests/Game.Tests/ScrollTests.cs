/*
 * Loads level 1 and follows its enemy layer once the planes arrive. The tests check the layer's
 * speed per step and when wave activators fire relative to the top edge of the view. They check
 * that an activator fires only once and starts no wave enemy during the camera effect, and how an
 * enemy follows its path, waits and is destroyed. The last test builds a RollSpace background by
 * hand and checks its tile pool.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScrollTests : World
{
	/// <summary>
	/// The top of the view in map coordinates: half the scene height above MAP_INITIAL_Y. Markers
	/// crossing this line set off activation.
	/// </summary>
	const float TopEdge = StateManger.SCENE_HEIGHT / 2 + StateManger.MAP_INITIAL_Y;

	/// <summary>Level 1's map up to the countdown's end, when the planes come in and the enemy layer starts to scroll.</summary>
	static Transform LoadLevelUntilScrolling()
	{
		// The test waits up to 200 frames for player one's plane, since the enemy layer begins
		// scrolling in the frame it appears.
		GameSceneFixture.Load(1, -1, true);
		Assert.True(Engine.RunUntil(() => BJGameTools.getInstance().getPlayerOne() != null, 200));
		return GameObject.Find("enemys").transform;
	}

	[Fact]
	public void Enemy_layer_scrolls_and_a_wave_enemy_starts_its_path_at_the_top_edge()
	{
		Transform layer = LoadLevelUntilScrolling();
		Transform wave = layer.Find("easy/left");
		GameObject enemy = wave.Find("enemy").gameObject;
		Transform marker = wave.Find("activate");
		float y = layer.position.y;
		Engine.Step();
		// One step moves the layer down by 500/30, about 16.667, checked to three decimals.
		Assert.Equal(-500f / 30, layer.position.y - y, 3);

		Assert.True(Engine.RunUntil(() => enemy.activeSelf, 30));
		// The wave enemy turns on in the frame its marker crosses TopEdge, so the marker is at
		// most one step's travel below the line.
		Assert.InRange(marker.position.y, TopEdge - 500f / 30, TopEdge);
		// On activation the wave leaves the layer for ControlGame, and the enemy then reaches the
		// second child of its inScene path.
		Assert.Same(GameObject.Find("ControlGame").transform, wave.parent);
		Vector3 inScene = wave.Find("inScene").GetChild(1).position;
		Assert.True(Engine.RunUntil(() => enemy.transform.position == inScene, 20));
	}

	[Fact]
	public void Activators_fire_once_and_start_no_enemy_during_the_camera_effect()
	{
		Transform layer = LoadLevelUntilScrolling();
		GameObject target = Make("target");
		target.SetActive(false);
		GameObject marker = Make("marker", layer);
		// The marker starts 20 above the top edge and is set to fire the inactive target, while
		// the game is held in the camera-effect state.
		marker.transform.position = new Vector3(0, TopEdge + 20, 0);
		marker.AddComponent<inCameraActivate>()._activateObjs = new List<GameObject> { target };
		StateManger.getInstance().GameState = eGame_World_State.cameraEffect;
		Transform wave = layer.Find("easy/left");

		// The wave's own marker passes 100 below the top edge during the camera effect, yet its
		// enemy stays off and the wave stays under the layer's easy group.
		Assert.True(Engine.RunUntil(() => wave.Find("activate").position.y < TopEdge - 100, 30));
		Assert.True(target.activeSelf);
		StateManger.getInstance().GameState = eGame_World_State.playing;
		Engine.Run(5);
		Assert.False(wave.Find("enemy").gameObject.activeSelf);
		Assert.Same(layer, wave.parent.parent);
		// The target is hidden again after the marker has passed, and it stays hidden, so the
		// activator has fired only once.
		target.SetActive(false);
		Engine.Run(2);
		Assert.False(target.activeSelf);
	}

	[Fact]
	public void Enemy_coming_into_view_follows_its_path_waits_at_the_marked_point_and_goes_at_the_end()
	{
		Transform layer = LoadLevelUntilScrolling();
		// The spider starts 200 above the top edge at x 300 under the layer; when it comes into
		// view it moves under the main camera.
		GameObject spider = GameSceneFixture.Spawn("spider", new Vector3(300, TopEdge + 200, 0));
		spider.transform.parent = layer;
		Transform mover = spider.transform.Find("mover");
		Assert.True(Engine.RunUntil(() => spider.transform.parent == Camera.main.transform, 30));
		float top = mover.position.y;
		Assert.InRange(top, TopEdge - 500f / 30, TopEdge);

		float last = float.NaN;
		// last starts as NaN, so the first comparison is always false. The wait ends when the
		// mover's y is the same in two frames running, which means it has stopped.
		Assert.True(Engine.RunUntil(() => { bool still = mover.position.y == last; last = mover.position.y; return still; }, 40));
		// The stop point lies between 240 and 250 below where the mover entered view.
		Assert.InRange(top - last, 300 - 50 - 10, 300 - 50);
		Engine.RunSeconds(0.9f);
		// The mover is still there at 0.9 s and has moved down by 1.1 s, so it waits about one
		// second. The spider is then destroyed at its path's end.
		Assert.Equal(last, mover.position.y);
		Engine.RunSeconds(0.2f);
		Assert.True(mover.position.y < last);
		Assert.True(Engine.RunUntil(() => spider == null, 40));
	}

	[Fact]
	public void Endless_background_puts_a_pooled_tile_after_the_last_and_drops_those_left_behind()
	{
		// RollSpace needs a camera tagged MainCamera to measure against.
		Make("camera").AddComponent<Camera>().tag = "MainCamera";
		// an active prefab, as prefabs are: its pooled copies stay hidden until placed
		GameObject tile = Make("tile");
		GameObject background = Make("background");
		// The background stays inactive while RollSpace gets its tile spacing of 100, its speed of
		// -300 and its tile list, so the component sees those values when it first runs.
		background.SetActive(false);
		Transform placed = Make("placed", background.transform).transform;
		RollSpace roll = background.AddComponent<RollSpace>();
		roll._groupHeight = 100;
		roll._autoSpeed = -300;
		roll.randPrefabGroups = new List<GameObject> { tile };
		background.SetActive(true);
		Engine.Step();

		// the placed tile at -5 has reached the camera: a pooled copy comes one spacing after it
		Transform[] shown = background.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
		Assert.Equal(2, shown.Length);
		Transform next = shown[1];
		// The pooled copy comes one spacing of 100 after the placed tile along x and is tagged
		// "cloneGroup".
		Assert.Equal(placed.position.x + 100, next.position.x, 3);
		Assert.Equal("cloneGroup", next.tag);
		// The placed tile, once left behind, is destroyed within 12 frames, and four children
		// remain under the background.
		Assert.True(Engine.RunUntil(() => placed == null, 12));
		Assert.Equal(4, background.transform.childCount);
		// the copy, left behind in turn, is hidden and kept for the pool
		Assert.True(Engine.RunUntil(() => !next.gameObject.activeSelf, 40));
		Engine.Step();
		// The hidden copy is still a child of the background one frame later, so it stays in the
		// pool and is not destroyed.
		Assert.Same(background.transform, next.parent);
	}
}
