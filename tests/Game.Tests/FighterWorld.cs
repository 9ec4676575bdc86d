// Test helper: the fighter select scene "SlectFighterScene" as Unity would load it: SlectFighterPage with
// its inspector fields (three planes a player with IDs 1..3, the Spine objects it animates, its sprites
// and voices), reached with the menu music "MainAudio" still playing from the menu scene.
using UnityEngine;

public abstract class FighterWorld : MenuWorld
{
	protected SlectFighterPage page;

	protected void LoadFighterPage()
	{
		Engine.RegisterScene(LoadManger.SELECT_PLANE_SCENE, BuildFighterScene);
		GameObject music = Make("MainAudio");
		music.AddComponent<AudioSource>();
		music.AddComponent<DontDestroyOnLoad>();
		Application.LoadLevel(LoadManger.SELECT_PLANE_SCENE);
		Engine.Run(2);
	}

	/// <summary>The plane player (0 or 1) shows: the one active PlaneMode of his row.</summary>
	protected int Shown(int player)
	{
		int id = 0;
		foreach (PlaneMode plane in player == 0 ? page.P1PlaneAnim : page.P2PlaneAnim)
			if (plane.gameObject.activeSelf)
				id = id == 0 ? plane.ID : -1;
		return id;
	}

	void BuildFighterScene()
	{
		GameObject go = Make("SlectFighterPage");
		go.SetActive(false);
		go.AddComponent<AudioSource>();
		page = go.AddComponent<SlectFighterPage>();
		page.RunAroundAnimation = Spine("RunAround", go);
		page.RunAroundAnimation.events = new[] { "animation02:attackOver" };
		page.P1PlayerAnimation = Spine("P1Head", go);
		page.P2PlayerAnimation = Spine("P2Head", go);
		page.P1PlaneAnim = Planes("P1Planes", go);
		page.P2PlaneAnim = Planes("P2Planes", go);
		page.WaitingForP2Sprite = Sprite("WaitingForP2", go);
		page.P1ReadySprite = Sprite("P1Ready", go);
		page.P2ReadySprite = Sprite("P2Ready", go);
		page.P1NameSprite = Sprite("P1Name", go);
		page.P2NameSprite = Sprite("P2Name", go);
		page._onePlane = new AudioClip();
		page._twoPlane = new AudioClip();
		page._threePlane = new AudioClip();
		go.SetActive(true);
	}

	static SkeletonAnimation Spine(string name, GameObject parent)
	{
		return Make(name, parent.transform).AddComponent<SkeletonAnimation>();
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		return Make(name, parent.transform).AddComponent<UISprite>();
	}

	static PlaneMode[] Planes(string name, GameObject parent)
	{
		Transform row = Make(name, parent.transform).transform;
		PlaneMode[] planes = new PlaneMode[3];
		for (int i = 0; i < 3; i++)
		{
			planes[i] = Make("plane" + (i + 1), row).AddComponent<PlaneMode>();
			planes[i].ID = i + 1;
		}
		return planes;
	}
}
