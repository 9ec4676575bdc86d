/*
 * When first seen by a camera, starts any iTweenMoveObject on this object and moves its parent
 * under the main camera. Later visibility changes only update the state.
 */
using UnityEngine;

public class TriggerState : MonoBehaviour {

	public static int STATE_STATIC = 0;
	public static int STATE_ACTIVATE = 1;
	public static int STATE_UNACTIVATE = 2;
	
	private int state;
	
	public Transform parentObj;//设置位置的
	
	// Use this for initialization
	void Start () {
		state = STATE_STATIC;
		// Start overwrites any Inspector value with the main camera's transform.
		parentObj = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnBecameVisible() 
	{
		if(state != STATE_STATIC) return;
		iTweenMoveObject itm = GetComponent<iTweenMoveObject>();
		if(itm != null)
		{
			itm.starMoveTo();
			transform.parent.parent = parentObj;//itmove的控制是给spider 所以要改spider
		}
		state = STATE_ACTIVATE;
	}
	
	void OnBecameInvisible() 
	{
		state = STATE_UNACTIVATE;
	}
}
