// Job 27: the end credits scroll, the portraits fade in as they rise into view, then ENTER goes back to
// the main menu.
using UnityEngine;
using Xunit;

public class CreditsTests : World
{
	/// <summary>
	/// The sprite of each portrait is kept here so the test can read it after the scene is built;
	/// index i is also the portrait's _showheroId.
	/// </summary>
	UISprite[] portraits = new UISprite[2];
	UIScrollBar bar;

	/// <summary>
	/// The root stays inactive while components and references are added, and becomes active only
	/// at the end, so Unity runs the new components' Awake and OnEnable with every field already
	/// set.
	/// </summary>
	void BuildCreditsScene()
	{
		GameObject go = Make("UIEndCreditsPage");
		go.SetActive(false);
		UIEndCreditsPage page = go.AddComponent<UIEndCreditsPage>();
		bar = Make("EndCreditsBar", go.transform).AddComponent<UIScrollBar>();
		page.EndCreditsBar = bar;
		page.EndCreditsView = Make("EndCreditsView", go.transform).AddComponent<UIScrollView>();
		page.EndCreditsView.verticalScrollBar = bar;
		page.EndCreditsView.scrollHeight = 10f;
		for (int i = 0; i < 2; i++)
		{
			GameObject at = Make("portrait" + i, page.EndCreditsView.transform);
			// Portrait 0 sits at y -4 and portrait 1 at y -7, further down: after 5 seconds only
			// the first has shown, and the second shows by 20.5 seconds.
			at.transform.position = new Vector3(0f, -4f - 3f * i, 0f);
			CreditsActivateAction portrait = at.AddComponent<CreditsActivateAction>();
			portrait._showheroId = i;
			portrait.personSprite = portraits[i] = Make("sprite", at.transform).AddComponent<UISprite>();
			// Each sprite starts hidden; the test expects the page to turn it on and fade it to
			// alpha 1.
			portraits[i].gameObject.SetActive(false);
		}
		go.SetActive(true);
	}

	[Fact]
	public void Credits_scroll_then_enter_returns_to_the_main_menu()
	{
		Engine.RegisterScene(LoadManger.END_CREDITS_SCENE, BuildCreditsScene);
		Application.LoadLevel(LoadManger.END_CREDITS_SCENE);
		Engine.RunSeconds(5f);
		Assert.Equal(0.25f, bar.value, 2);
		Assert.True(portraits[0].gameObject.activeSelf);
		Assert.Equal("FengMianRenWu_01", portraits[0].spriteName);
		Assert.Equal(1f, portraits[0].alpha);
		Assert.False(portraits[1].gameObject.activeSelf);

		Engine.RunSeconds(15.5f);
		// This first ENTER, after 20.5 seconds, leaves the credits scene loaded. The key is
		// released, and one second later a second ENTER loads the loading scene with the main
		// scene as its target.
		Input.SetKey(KeyCode.Return, true);
		Engine.Step();
		Assert.Equal(LoadManger.END_CREDITS_SCENE, Application.loadedLevelName);
		Assert.True(portraits[1].gameObject.activeSelf);

		Input.SetKey(KeyCode.Return, false);
		Engine.RunSeconds(1f);
		Input.SetKey(KeyCode.Return, true);
		Engine.Step();
		Assert.Equal(LoadManger.LOADING_SCENE, Application.loadedLevelName);
		Assert.Equal(LoadManger.MAIN_SCENE, LoadManger.getInstance().LoadName);
		Assert.Equal(PageIndexEnum.Main_Menu_Page, GlobalData.pageINdex);
	}
}
