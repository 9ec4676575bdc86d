// Test helper: the menu scene "GameUI_Main_ZW" as Unity would load it: the page switcher with the
// pages at their PageIndexEnum indexes (inactive until opened), MenuPage with its seven mode buttons,
// DifficultyPage with its three, and the sound objects the pages find by name. The press-start page
// stands on the cover; a plain page that BACK leaves stands for the BGM page.
using System.Collections.Generic;
using UnityEngine;

public abstract class MenuWorld : World
{
	protected MenuPage menu;
	protected HelpPage help;
	protected AboutPage about;
	protected DifficultyPage difficulty;
	protected AudioSource music;

	/// <summary>Loads the menu scene on its main menu page, as LoadManger.changeToSelectMain does.</summary>
	protected void LoadMenu()
	{
		Engine.RegisterScene(LoadManger.MAIN_SCENE, BuildMenuScene);
		GlobalData.pageINdex = PageIndexEnum.Main_Menu_Page;
		Application.LoadLevel(LoadManger.MAIN_SCENE);
		Engine.Run(2);
	}

	protected static void Press(KeyCode key, int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			Input.SetKey(key, true);
			Engine.Step();
			Input.SetKey(key, false);
			Engine.Step();
		}
	}

	void BuildMenuScene()
	{
		Sound("SureAudio");
		Sound("SwitchModeAudio");
		GameObject main = Make("MainAudio");
		music = main.AddComponent<AudioSource>();
		music.clip = new AudioClip();
		main.AddComponent<AudioBgControl>();
		main.AddComponent<AudioStartPlay>();

		PageBase[] pages = new PageBase[(int)PageIndexEnum.ABOUT_Page + 1];
		menu = Page<MenuPage>("MainMenuPage");
		for (int i = 0; i < 7; i++)
			menu._allButUI.Add(Button(menu.transform, "mode" + (i + 1)));
		menu._pageButUIPos = new Transform[5];
		for (int i = 0; i < 5; i++)
			menu._pageButUIPos[i] = Make("pos" + i, menu.transform).transform;
		pages[(int)PageIndexEnum.Main_Menu_Page] = menu;
		pages[(int)PageIndexEnum.Cover_Page] = Page<LoadingPage>("LoadingPage");
		pages[(int)PageIndexEnum.BMG_Page] = Page<HelpPage>("BMGPage");
		pages[(int)PageIndexEnum.DifficultyPage] = difficulty = Page<DifficultyPage>("DifficultyPage");
		for (int i = 0; i < 3; i++)
			difficulty._allButUI.Add(Button(difficulty.transform, "difficulty" + (i + 1)));
		pages[(int)PageIndexEnum.HELP_Page] = help = Page<HelpPage>("HelpPage");
		pages[(int)PageIndexEnum.ABOUT_Page] = about = Page<AboutPage>("AboutPage");
		Make("GameScene").AddComponent<GameScene>().pages = pages;
	}

	static void Sound(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<AudioSource>();
		go.AddComponent<AudioControl>();
	}

	static T Page<T>(string name) where T : PageBase
	{
		GameObject go = Make(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	static ButItemUIMode Button(Transform parent, string name)
	{
		ButItemUIMode b = Make(name, parent).AddComponent<ButItemUIMode>();
		b.SeAniLeft = Make("SeAniLeft", b.transform).AddComponent<SkeletonAnimation>();
		b.SeAniRight = Make("SeAniRight", b.transform).AddComponent<SkeletonAnimation>();
		b.LockSeAniLeft = Make("LockSeAniLeft", b.transform).AddComponent<SkeletonAnimation>();
		b.LockSeAniRight = Make("LockSeAniRight", b.transform).AddComponent<SkeletonAnimation>();
		b.SeSp = Make("SeSp", b.transform).AddComponent<UISprite>();
		b.UnSeSp = Make("UnSeSp", b.transform).AddComponent<UISprite>();
		b.LockSp = Make("LockSp", b.transform).AddComponent<UISprite>();
		return b;
	}
}
