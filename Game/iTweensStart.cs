/*
 * Hands the parent's current world position to every iTween on this object. Call it only after
 * Start has cached the transform.
 */
using UnityEngine;

public class iTweensStart : MonoBehaviour {

	private Transform _thisTransform;

	// Use this for initialization
	void Start () {

		_thisTransform = this.transform;
	}
	
	public void iTweenStart()
	{
		iTween[] allITween = gameObject.GetComponents<iTween>();
		for(int i=0; i<allITween.Length; i++)
		{
			allITween[i].setParentOff(_thisTransform.parent.position);
		}
	}
}
