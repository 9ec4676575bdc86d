/*
 * Wraps the AudioSource on this object. Play sounds only while StateManger reports sound on, and
 * compelPlay plays regardless. The APause, AResume and AStop notifications act only while
 * isSelfControl stays true.
 */
using UnityEngine;

/**
 *		音效播放类
 * */
public class AudioControl : MonoBehaviour {

	public bool isLoop = false;
	
	protected AudioSource audioSource;

	private bool isSelfControl = true;
	private bool isPausePlaying;
	
	public void SetIsSelfControl(bool isSelf)
	{
		isSelfControl = isSelf;
	}
	
	void Awake()
	{
		NotificationCenter.getInstance().AddObserver(this,"APause");
		NotificationCenter.getInstance().AddObserver(this,"AResume");
		NotificationCenter.getInstance().AddObserver(this,"AStop");
		
		audioSource = this.audio;
		// isLoop is read only once, here, so it has to be set before Awake, such as in the
		// Inspector.
		if(isLoop)
		{
			audioSource.loop = true;
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public bool IsPlaying()
	{
		return audioSource.isPlaying;
	}
	
	public void SetcurrentVolume(float num)
	{
		audioSource.volume = num;
	}
	
	public float GetCurrentVolume()
	{
		return audioSource.volume;
	}
	
	public virtual void Play () {
	
		if(StateManger.getInstance().isSoundOpen())
		{
			audioSource.Play();
		}
	}
	
	public void compelPlay()
	{
		audioSource.Play();
	}
	
	public void Stop () {
		audioSource.Stop();
	}
	
	public void Pause () {
		audioSource.Pause();
	}
	
	void APause(Notification note)
	{
		if(isSelfControl)
		{
			// Records whether the clip was running, so AResume restarts only sources that were
			// playing when the pause came.
			isPausePlaying = audioSource.isPlaying;
			audioSource.Pause();
		}
	}
	
	void AResume(Notification note)
	{
		if(isSelfControl && isPausePlaying)
		audioSource.Play();
	}
	
	void AStop(Notification note)
	{
		if(isSelfControl)
		audioSource.Stop();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
