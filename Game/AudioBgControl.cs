using UnityEngine;

/**
 *		音效播放类
 * */
public class AudioBgControl : AudioControl {

	// Use this for initialization
	public override void Play () {
		
		// Music follows the audio setting, not the sound-effect setting used by the base class.
		if(StateManger.getInstance().isAudioOpen())
		{
			audioSource.Play();
		}
	}
}
