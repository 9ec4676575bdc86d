/*
 * Lazily created singleton that turns each game event into a one-shot sound. Every public method
 * passes a fixed key to play, which asks GameUpdate.gamePool for the object "sound_" plus that key
 * at the world origin and starts its AutoFreeAudio. A new sound needs a pooled object whose name
 * matches the key exactly, casing included.
 */
using UnityEngine;

/// <summary>
/// 自带声音: each one-shot sound is a pooled object "sound_&lt;Name&gt;" (GamePool.audioSoundObjs) whose
/// AutoFreeAudio plays it through AudioControl, which follows the sound setting, and then returns
/// it to the pool.
/// </summary>
public class AutoPlayManage
{
	private static AutoPlayManage instance;

	public static AutoPlayManage getInstance()
	{
		if(instance == null)
		{
			instance = new AutoPlayManage();
		}
		return instance;
	}

	private void play(string soundName)
	{
		GameObject sound = GameUpdate.gamePool.InitializeAudioSoundObjs("sound_" + soundName, Vector3.zero);
		// A null from the pool skips the sound without any error, so a key with no pooled object
		// fails silently.
		if(sound == null)
			return;
		sound.GetComponent<AutoFreeAudio>().playSound();
	}

	public void playAddBigGoldAudio()
	{
		play("AddBigGold");
	}

	public void playAddBreakerAudio()
	{
		play("AddBreaker");
	}

	public void playAddGoldAudio()
	{
		play("AddGold");
	}

	public void playAddPowerAudio()
	{
		play("AddPower");
	}

	public void playAddSuperPowerAudio()
	{
		play("AddSuperPower");
	}

	public void playAddWingPlaneAudio()
	{
		play("AddWingPlane");
	}

	public void playBomb01()
	{
		play("Bomb01");
	}

	public void playBombHero01()
	{
		play("BombHero01");
	}

	public void playBoss03WingManAudio()
	{
		play("Boss03WingMan");
	}

	public void playBossDieAudio()
	{
		play("BossDie");
	}

	public void playBossHurt()
	{
		play("BossHurt");
	}

	public void playBossInScene()
	{
		play("BossInScene");
	}

	public void playBossWarning()
	{
		play("BossWarning");
	}

	public void playEnemyDieAudio()
	{
		play("EnemyDie");
	}

	public void playEnemyLargeHurt()
	{
		play("EnemyLargeHurt");
	}

	/// <summary>
	/// The method name is spelled "largedie", but the key is "EnemyLargeDie"; only the key has to
	/// match the pooled object.
	/// </summary>
	public void playEnemylargedie()
	{
		play("EnemyLargeDie");
	}

	public void playGameWinEffect()
	{
		play("GameWin");
	}

	public void playHeroDieAudio()
	{
		play("HeroDie");
	}

	public void playHeroHurt()
	{
		play("HeroHurt");
	}

	public void playHeroOutScene()
	{
		play("HeroOutScene");
	}

	public void playSmallItemOneBomb()
	{
		play("SmallItemOneBomb");
	}
}
