/*
 * Plays this object's AudioControl on the Update after playSound, then returns the object to the
 * game pool once _destroyTime seconds have run down.
 */
using UnityEngine;

public class AutoFreeAudio : MonoBehaviour
{
	public float _destroyTime;
	private float _destroyTimeCount = 0;
	private AudioControl _audioControl;
	
	private bool _isAutoPlaye = false;
	private bool _isPlay = false;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void playSound()
	{
		if(!_audioControl) _audioControl = this.GetComponent<AudioControl>();
		_isAutoPlaye = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isAutoPlaye)
		{
			_destroyTimeCount = _destroyTime;
			_audioControl.Play();
			_isAutoPlaye = false;
		}
		
		// The counter starts at 0, so without a playSound call the first Update already recycles
		// the object.
		_destroyTimeCount -= Time.deltaTime;
		
		if(_destroyTimeCount > 0) return;
		_destroyTimeCount = _destroyTime;
		GameUpdate.gamePool.RecyclePoolObj(gameObject);//回收
	}
}
