/*
 * Switches the level into its boss phase once this object has scrolled low enough, then puts the
 * boss on a boss map. Update first waits for the trigger height and starts boss mode on every
 * scroll map, the change point and the clouds. On later frames it checks the scroll maps until one
 * returns a boss map transform, and moves the boss there once.
 */
using UnityEngine;
using System.Collections.Generic;
using com.velbedor.tools;

public class BossMapManage : MonoBehaviour 
{
	/// <summary>
	/// 是否激活boss关卡
	/// </summary>
	private bool _isActivate;
	private bool _isSetBossPostion;
	private Transform _thisTransform;
	public ScrollClouds _scrollClouds;
	public List<ScrollMap> _scrllMaps;
	public Transform _bossTransform;
	
	public GameObject mapScrollChangePoint;
    
	public Vector3 _offsetBossPos;

	void Awake()
	{
		_thisTransform = transform;
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isActivate)
		{
			if (!_isSetBossPostion)
			{
				for (int i = 0; i < _scrllMaps.Count; i++)
				{
					var scrollObj = _scrllMaps[i];
					var bossMapTansform = scrollObj.getBossMapTransform();
					if(bossMapTansform == null)
						continue;
					
					// Only x and y come from the boss map, and the boss keeps its own z; for
					// example, a boss map at (5, 100) with offset (0, 10, 0) gives (5, 110, boss
					// z).
					_bossTransform.position = new Vector3(bossMapTansform.position.x, bossMapTansform.position.y, _bossTransform.position.z) + _offsetBossPos;
					_isSetBossPostion = true;
					break;
				}
			}
			
		}
		else
		{
			// This passes once this object's y reaches half the scene height plus the initial map
			// y; after that, _isActivate keeps this branch from running again.
			if (_thisTransform.position.y <= StateManger.SCENE_HEIGHT / 2 + StateManger.MAP_INITIAL_Y)
			{
				_isActivate = true;
				for (int i = 0; i < _scrllMaps.Count; i++)
				{
					var scrollObj = _scrllMaps[i];
					if(scrollObj._bossMapObj == null)
					{
						scrollObj.unableMapScroll();
					}
					scrollObj.startBossMap();
				}

				
				if(mapScrollChangePoint)
					mapScrollChangePoint.SetActive(true);



				if (_scrollClouds)
				{
					_scrollClouds.startBossMap();
				}
			}
		}
	}
}
