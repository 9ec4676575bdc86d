/*
 * Marks a path point with the sleepTime that iTweenMoveObject pauses for, drawn as a radius-20
 * wire sphere.
 */
using UnityEngine;

public class iTweenPathPoint : MonoBehaviour {
	private bool _isDebug = true;
	/// <summary>
	/// 休息时间
	/// </summary>
	public float sleepTime;

	void OnDrawGizmos(){
		if(!_isDebug){
			return;
		}
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, 20);
	}
}
