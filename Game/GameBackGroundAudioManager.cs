using UnityEngine;
using System.Collections;

public class GameBackGroundAudioManager : MonoBehaviour {
	
	
	private static GameBackGroundAudioManager _instance;
	
	public static GameBackGroundAudioManager getInstance{ get{return _instance;} set{_instance = value;}}
	
	//背景游戏BGM
	public GameObject bgAudioObj;
	public GameObject bossAudioObj;
	private AudioControl bgAudio;
	private AudioControl bossAudio;
	private float currentBgVolume = 1.0f;
	private float currentBoosVolume;
	private bool _isAudioBoss;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		bgAudio = bgAudioObj.GetComponent<AudioControl>();
		bossAudio = bossAudioObj.GetComponent<AudioControl>();
		
		
		//全部的音乐先不由通知控制
		bgAudio.SetIsSelfControl(false);
		bossAudio.SetIsSelfControl(false);
		
	}
	
	public void PlayBackgroundMusic()
	{
		bgAudio.Play();
		_isAudioBoss = false;
	}
	
	public void PlayBossMusic()
	{
		_isAudioBoss = true;
		// Boss music starts silent and fades in, over a playing background track that fades out,
		// or alone, as when a second boss comes after the background track has stopped.
		bossAudio.SetcurrentVolume(0.0f);
		if(bgAudio.IsPlaying())
		{
			StartCoroutine(AutoStopBgMusic());
		}
		StartCoroutine(AutoPlayBoosMusic());
		bossAudio.Play();
	}
	
	IEnumerator AutoStopBgMusic()
	{
		// Steps down 0.05 every 0.05 s, so about 1 s from full volume, until the track has stopped.
		while(bgAudio.IsPlaying())
		{
			yield return new WaitForSeconds(0.05f);
			currentBgVolume = bgAudio.GetCurrentVolume();
			
			bgAudio.SetcurrentVolume(currentBgVolume-0.05f);
			currentBgVolume = bgAudio.GetCurrentVolume();;
			if(currentBgVolume <= 0.0f)
			{
				bgAudio.Stop();
			}
		}
	}
	IEnumerator AutoPlayBoosMusic()
	{
		// Steps up 0.05 every 0.05 s from the volume PlayBossMusic set, until it reaches 1.0.
		currentBoosVolume = bossAudio.GetCurrentVolume();
		while(currentBoosVolume != 1.0f)
		{
			yield return new WaitForSeconds(0.05f);
			currentBoosVolume = bossAudio.GetCurrentVolume();
			
			bossAudio.SetcurrentVolume(currentBoosVolume+0.05f);
		}
	}
	
	public void Pause()
	{
		// Only the track currently selected is paused, resumed or stopped.
		if(_isAudioBoss)
		{
			bossAudio.Pause();
			return;
		}
		bgAudio.Pause();
	}
	public void Resume()
	{
		if(_isAudioBoss)
		{
			bossAudio.Play();
			return;
		}
		bgAudio.Play();
	}
	public void Stop()
	{
		if(_isAudioBoss)
		{
			bossAudio.Stop();
			return;
		}
		bgAudio.Stop();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
