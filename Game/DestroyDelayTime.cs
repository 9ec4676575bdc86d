/*
 * Destroys its game object once the _timeDelayTime countdown drops below zero.
 */
using UnityEngine;

public class DestroyDelayTime : MonoBehaviour {

	public float _timeDelayTime;

	void Update () {

		_timeDelayTime -= Time.deltaTime;
		if(_timeDelayTime < 0){
			Destroy(this.gameObject);
			return ;
		}
	}
}
