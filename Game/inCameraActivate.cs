/*
 * Activates every object in _activateObjs once, on the first frame this object's y is at or below
 * half the scene height above MAP_INITIAL_Y. Entries must be non-null, and a null list only sets
 * the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class inCameraActivate : MonoBehaviour 
{
	private bool _isActivate;
	private Transform _thisTransform;
	
	public List<GameObject> _activateObjs;
	
	private void Awake()
	{
		_thisTransform = transform;
	}
	
	private void Start()
	{
		_isActivate = false;
	}
	
	private void Update()
	{
		if(_isActivate) return;
		
		if(_thisTransform.position.y <= StateManger.SCENE_HEIGHT/2 + StateManger.MAP_INITIAL_Y)
		{
			_isActivate = true;
			if(_activateObjs != null)
			{
				for(int i = 0;i < _activateObjs.Count;i++)
				{
					_activateObjs[i].SetActive(true);
				}
			}
		}
	}
}
