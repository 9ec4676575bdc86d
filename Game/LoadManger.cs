/*
 * Singleton that routes every scene change through LOADING_SCENE. changeTo stores the target in
 * loadName, and the loading scene reads it back through LoadName and loads that scene. Before any
 * change, LoadName gives MAIN_SCENE.
 */
using UnityEngine;

/// <summary>
/// 场景切换: each change goes through the Loading scene, which loads LoadName when its first animation
/// ends.
/// </summary>
public class LoadManger
{
	public const string LOADING_SCENE = "LoadingScene";
	public const string MAIN_SCENE = "GameUI_Main_ZW";
	public const string SELECT_PLANE_SCENE = "SlectFighterScene";
	public const string GAME_SCENE = "GameScene";
	public const string END_CREDITS_SCENE = "EndCreditsScene";

	private static LoadManger instance;

	public static LoadManger getInstance()
	{
		if (instance == null)
		{
			instance = new LoadManger();
		}
		return instance;
	}

	private string loadName = MAIN_SCENE;

	public string LoadName
	{
		get { return loadName; }
	}

	public void changeToGame()
	{
		changeTo(GAME_SCENE);
	}

	public void changeToSelectPlane()
	{
		changeTo(SELECT_PLANE_SCENE);
	}

	public void changeToSelectMain()
	{
		GlobalData.pageINdex = PageIndexEnum.Main_Menu_Page;
		changeTo(MAIN_SCENE);
	}

	public void changeToEndCredits()
	{
		changeTo(END_CREDITS_SCENE);
	}

	private void changeTo(string sceneName)
	{
		loadName = sceneName;
		// The target must be stored before this call, because the loading scene reads LoadName
		// once it runs.
		Application.LoadLevel(LOADING_SCENE);
	}
}
