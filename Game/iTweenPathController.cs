/*
 * Supplies a path as the world positions of this object's children, in sibling order, and draws
 * that path as editor gizmos.
 */
using UnityEngine;
using System.Collections.Generic;

public class iTweenPathController : MonoBehaviour {
	private bool _isDebug = true;
	public bool isShowLine = true;

	void OnDrawGizmos() {
		if (!isShowLine) {
			return;
		}
		if(!_isDebug){
			return;
		}
		List<Vector3> paths = new List<Vector3>();
		foreach (Transform point in this.transform)
		{
			paths.Add(point.transform.position);
		}
		
		// Blue shows the curved path iTween follows, and red shows the straight segments between
		// the points.
		iTween.DrawPath(paths.ToArray(), Color.blue);
		
		iTween.DrawLine(paths.ToArray(),Color.red);
	}

	public Vector3[] getPaths(){
		List<Vector3> paths = new List<Vector3>();
		foreach (Transform point in this.transform)
		{
			paths.Add(point.transform.position);
		}
		return paths.ToArray();
	}
}
