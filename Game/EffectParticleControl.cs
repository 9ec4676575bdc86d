/*
 * Plays a pooled particle effect from the start on each enable and stops it on disable. After
 * _showTime seconds it returns the object to the pool under its starting name. A game pause
 * freezes both the particles and the countdown.
 */
using UnityEngine;

//粒子的简单控制，在相应的时间会回收自身,绑定时未启用图远不会工作
public class EffectParticleControl : MonoBehaviour {

	//显示时间
	public float _showTime = 1.0f;
	
	private float _showTimeCount;

	public ParticleSystem _controlParticleSystem;

	string _name;

	void Start () {
		_name = this.name;
	}
	
	void OnEnable () {
		if(!(_controlParticleSystem)){
			// Falls back to the particle system on this object when none is assigned.
			_controlParticleSystem = particleSystem;
		}

		// Rewinds to time zero, children included, so a reused effect does not resume mid-play.
		_controlParticleSystem.Simulate(0,true,true);
		_controlParticleSystem.Play(true);
		_showTimeCount = _showTime;
	}
	
	void OnDisable () {
		if(!(_controlParticleSystem)){
			_controlParticleSystem = particleSystem;
		}
		
		_controlParticleSystem.Stop();
	}
	
	void Update () {
		if(GameUpdate._gamePause){
			_controlParticleSystem.Pause(true);
			// Returning before the countdown keeps paused time from counting toward _showTime.
			return ;
		}
		if(_controlParticleSystem.isPaused){
			_controlParticleSystem.Play(true);
		}
		_showTimeCount -= Time.deltaTime;
		if(_showTimeCount < 0){
			GameUpdate.gamePool.RecyclePoolObj(this.gameObject,this._name);
			return ;
		}
	}

}
