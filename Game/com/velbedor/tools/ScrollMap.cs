using UnityEngine;
using System.Collections.Generic;

namespace com.velbedor.tools
{
	/// <summary>
	/// 地图滚动: the map's tiles (its children, _mapHeight tall, bottom one first) scroll down at
	/// _speed, and a tile that has left the bottom of the screen goes back on top. startBossMap puts
	/// the boss tile (_bossMapObj, a hidden child) on top instead, and the map stops once that tile
	/// reaches the middle of the screen.
	/// </summary>
	public class ScrollMap : MonoBehaviour
	{
		public float _speed;
		public float _mapHeight;
		public GameObject _bossMapObj;

		private List<Transform> _maps = new List<Transform>();
		private Transform _bossMap;
		private bool _isScroll = true;

		void Start()
		{
			foreach (Transform t in transform)
			{
				if (t.gameObject != _bossMapObj)
				{
					_maps.Add(t);
				}
			}
		}

		void Update()
		{
			if (!_isScroll || BJGameTools.getInstance().isPause()) return;

			for (int i = 0; i < _maps.Count; i++)
			{
				_maps[i].position += new Vector3(0, -_speed * Time.deltaTime, 0);
			}

			if (_bossMap != null)
			{
				//boss地图到屏幕中间后停止
				if (_bossMap.position.y <= StateManger.MAP_INITIAL_Y)
				{
					_isScroll = false;
				}
				return;
			}

			Transform bottom = _maps[0];
			if (bottom.position.y + _mapHeight / 2 < StateManger.MAP_INITIAL_Y - StateManger.SCENE_HEIGHT / 2)
			{
				bottom.position = _maps[_maps.Count - 1].position + new Vector3(0, _mapHeight, 0);
				_maps.RemoveAt(0);
				_maps.Add(bottom);
			}
		}

		/// <summary>
		/// Null until startBossMap has put the boss tile on the map.
		/// </summary>
		public Transform getBossMapTransform()
		{
			return _bossMap;
		}

		public void unableMapScroll()
		{
			_isScroll = false;
		}

		public void startBossMap()
		{
			if (_bossMapObj == null) return;
			_bossMap = _bossMapObj.transform;
			_bossMap.position = _maps[_maps.Count - 1].position + new Vector3(0, _mapHeight, 0);
			_bossMapObj.SetActive(true);
			_maps.Add(_bossMap);
		}
	}
}
