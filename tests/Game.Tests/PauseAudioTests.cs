// Jobs 28 and 29: N (or pad B) pauses the level under the pause page (music, tweens, scroll, planes held)
// and BACK (or pad B) resumes it; the level's music starts half a second in and the boss music fades in
// over it, as the music and sound settings saved in PlayerPrefs allow.
using UnityEngine;
using Xunit;

public class PauseAudioTests : World
{
	static bool Playing()
	{
		return StateManger.getInstance().GameState == eGame_World_State.playing;
	}

	/// <summary>
	/// Returns the AudioSource of the boss track or the level track held by the
	/// GameBackGroundAudioManager singleton.
	/// </summary>
	static AudioSource Music(bool boss)
	{
		GameBackGroundAudioManager music = GameBackGroundAudioManager.getInstance;
		return (boss ? music.bossAudioObj : music.bgAudioObj).audio;
	}

	static void BossWarning()
	{
		// A BossWarning is placed at y 3100 and given one step so it starts; each call starts a
		// fresh boss-music fade.
		Make("BossWarning").AddComponent<BossWarning>().transform.position = new Vector3(0, 3100, 0);
		Engine.Step();
	}

	[Fact]
	public void N_pauses_the_level_under_the_pause_page_and_back_resumes_it()
	{
		GameObject sdk = FirstScene.Sdk();
		GameSceneFixture.Load();
		Assert.True(Engine.RunUntil(Playing, 300));
		// The camera speed is set to 60 so its movement is plain within five frames, and the enemy
		// is started as a boss so that it moves too.
		GameCameraManager.Instance.move_speed = 60;
		Transform camera = GameCameraManager.Instance.transform;
		Transform enemy = GameSceneFixture.Spawn("enemy_small01", new Vector3(0, 2900, 0)).transform.Find("enemy");
		enemy.GetComponent<BossBase>().StartBoss();
		Engine.Run(5);

		GameSceneFixture.Press(KeyCode.N);
		Assert.NotNull(GameObject.Find("Pause_Set_Page(Clone)"));
		// Pausing sets both iTween's and BJGameTools' pause flags and stops the level music,
		// without playing the SureAudio sound.
		Assert.True(iTween.isPause && BJGameTools.getInstance().isPause());
		Assert.False(Music(false).isPlaying);
		Assert.False(GameObject.Find("SureAudio").audio.isPlaying);
		Vector3 cameraAt = camera.position;
		Vector3 enemyAt = enemy.position;
		// Ten paused frames must leave both the camera and the enemy exactly where they were.
		Engine.Run(10);
		Assert.Equal(cameraAt, camera.position);
		Assert.Equal(enemyAt, enemy.position);

		GameSceneFixture.Press(KeyCode.Escape);
		Assert.Null(GameObject.Find("Pause_Set_Page(Clone)"));
		Engine.Run(5);
		// After Escape the camera climbs again, the enemy moves and the music plays.
		Assert.True(camera.position.y > cameraAt.y);
		Assert.NotEqual(enemyAt, enemy.position);
		Assert.True(Music(false).isPlaying);
		Assert.False(GameObject.Find("SureAudio").audio.isPlaying);

		// Pad key 97 toggles: the first push opens the pause page and the second closes it. The
		// five frames after check that the game's pause flag has been cleared too.
		for (int push = 0; push < 2; push++)
		{
			sdk.SendMessage("ReceiveAnyDownKey", "97;0;0");
			Engine.Step();
			sdk.SendMessage("ReceiveAnyUpKey", "97;0;0");
			Engine.Step();
			Assert.Equal(push == 0, GameObject.Find("Pause_Set_Page(Clone)") != null);
		}
		Engine.Run(5);
		Assert.False(GameUpdate._gamePause || GameObject.Find("Pause_Set_Page(Clone)") != null);

		// From the pause page, two Downs and Return pick the entry that leaves for fighter select.
		// Both pause flags must be cleared before the scene changes.
		GameSceneFixture.Press(KeyCode.N);
		GameSceneFixture.Press(KeyCode.DownArrow);
		GameSceneFixture.Press(KeyCode.DownArrow);
		GameSceneFixture.Press(KeyCode.Return);
		Assert.False(iTween.isPause || GameUpdate._gamePause);
		Assert.Equal(LoadManger.SELECT_PLANE_SCENE, LoadManger.getInstance().LoadName);
	}

	[Fact]
	public void The_level_music_starts_then_the_boss_music_fades_in_over_it()
	{
		GameSceneFixture.Load();
		// The level music starts between 0.4 s and 0.6 s after the scene loads.
		Engine.RunSeconds(0.4f);
		Assert.False(Music(false).isPlaying);
		Engine.RunSeconds(0.2f);
		Assert.True(Music(false).isPlaying);

		BossWarning();
		// The boss track starts at volume 0. One second later both tracks are mid-fade, and after
		// two seconds the level track has stopped and the boss track is at full volume.
		Assert.True(Music(true).isPlaying);
		Assert.Equal(0f, Music(true).volume);
		Engine.RunSeconds(1);
		Assert.True(Music(false).volume > 0 && Music(true).volume < 1);
		Engine.RunSeconds(1);
		Assert.False(Music(false).isPlaying);
		Assert.Equal(1f, Music(true).volume);

		// Pause stops the boss track, and resume starts the boss track again, not the level track.
		GameUpdate.getInstance.GamePause();
		Assert.False(Music(true).isPlaying);
		GameUpdate.getInstance.GameResume();
		Assert.True(Music(true).isPlaying);

		// a second boss of the level: its music fades in again
		BossWarning();
		Assert.Equal(0f, Music(true).volume);
		Engine.RunSeconds(2);
		Assert.Equal(1f, Music(true).volume);
	}

	[Fact]
	public void Music_off_keeps_both_musics_silent_and_sound_off_the_countdown()
	{
		// Both settings are stored as 1, which is off. After a boss warning and a pause and
		// resume, neither track plays and the countdown is silent.
		PlayerPrefs.SetInt(PauseSetPage.MUSIC_KEY_OPEN, 1);
		PlayerPrefs.SetInt(PauseSetPage.SOUND_KEY_OPEN, 1);
		GameSceneFixture.Load();
		Assert.True(Engine.RunUntil(Playing, 300));
		BossWarning();
		GameUpdate.getInstance.GamePause();
		GameUpdate.getInstance.GameResume();
		Assert.False(Music(false).isPlaying || Music(true).isPlaying);
		Assert.False(GameObject.Find("CountDown").audio.isPlaying);
	}
}
