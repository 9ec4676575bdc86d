/*
 * Builds the title page and the loading scene by hand in the Engine test world. It checks that
 * Return on the press-start page queues fighter select behind the loading scene. It also checks
 * that loading plays "001", then "002" after 1.5 s, and then opens the game scene it was asked
 * for.
 */
using UnityEngine;
using Xunit;

public class StartFlowTests : World
{
	[Fact]
	public void Press_start_page_goes_to_fighter_selection_on_enter()
	{
		GameObject menu = Make("GameScene");
		// Both objects stay inactive until the page array and pageINdex are set, because Unity
		// holds back Awake on an inactive object and GameScene must find its page when it starts.
		menu.SetActive(false);
		GameObject pageObject = Make("Loading_Page");
		pageObject.SetActive(false);
		GameScene scene = menu.AddComponent<GameScene>();
		// Only the Loading_Page slot of the ten is filled, since it is the only page this flow
		// shows.
		scene.pages = new PageBase[10];
		scene.pages[(int)PageIndexEnum.Loading_Page] = pageObject.AddComponent<LoadingPage>();
		GlobalData.pageINdex = PageIndexEnum.Loading_Page;
		menu.SetActive(true);
		Engine.Run(2);
		Assert.True(pageObject.activeSelf);

		Input.SetKey(KeyCode.Return, true);
		Engine.Run(2);

		Assert.Equal(LoadManger.LOADING_SCENE, Application.loadedLevelName);
		Assert.Equal(LoadManger.SELECT_PLANE_SCENE, LoadManger.getInstance().LoadName);
	}

	[Fact]
	public void Loading_plays_its_animations_and_loads_the_scene_asked_for()
	{
		SkeletonAnimation animation = null;
		// The scene builders run when Engine loads a scene. The Loading object is built inactive
		// so that loadingAni is set before its components start, and the empty game scene only has
		// to exist as a target.
		Engine.RegisterScene(LoadManger.LOADING_SCENE, () =>
		{
			GameObject go = Make("Loading");
			go.SetActive(false);
			go.AddComponent<AudioSource>();
			go.AddComponent<AudioBgControl>();
			animation = go.AddComponent<SkeletonAnimation>();
			go.AddComponent<Loading>().loadingAni = animation;
			go.SetActive(true);
		});
		Engine.RegisterScene(LoadManger.GAME_SCENE, () => { });

		LoadManger.getInstance().changeToGame();
		Engine.Run(2);
		Assert.Equal("001", animation.animationName);

		Engine.RunSeconds(1.5f);
		Assert.Equal("002", animation.animationName);
		Assert.Equal(LoadManger.LOADING_SCENE, Application.loadedLevelName);

		// Two more seconds after "002" the loading scene hands over to the game scene.
		Engine.RunSeconds(2f);
		Assert.Equal(LoadManger.GAME_SCENE, Application.loadedLevelName);
	}
}
