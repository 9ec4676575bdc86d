using UnityEngine;

/// <summary>
/// 菜单场景管理: hands out the menu scene's page switcher (the GameScene in the loaded scene).
/// </summary>
public class GameSceneManager
{
	private static GameSceneManager instance;

	public static GameSceneManager GetInstance()
	{
		if (instance == null)
		{
			instance = new GameSceneManager();
		}
		return instance;
	}

	private GameScene gameScene;

	public GameScene getGameScene()
	{
		if (gameScene == null)
		{
			gameScene = (GameScene)Object.FindObjectOfType(typeof(GameScene));
		}
		return gameScene;
	}
}
