using UnityEngine;

namespace com.velbedor.tools
{
	/// <summary>
	/// 云层: its clouds (children) drift down at _speed and go back up by _loopHeight once below the
	/// screen; in boss mode they drift away and do not come back.
	/// </summary>
	public class ScrollClouds : MonoBehaviour
	{
		public float _speed;
		public float _loopHeight;

		private bool _isBossMap;

		void Update()
		{
			if (BJGameTools.getInstance().isPause()) return;

			foreach (Transform t in transform)
			{
				t.position += new Vector3(0, -_speed * Time.deltaTime, 0);
				if (!_isBossMap && t.position.y < StateManger.MAP_INITIAL_Y - StateManger.SCENE_HEIGHT)
				{
					t.position += new Vector3(0, _loopHeight, 0);
				}
			}
		}

		public void startBossMap()
		{
			_isBossMap = true;
		}
	}
}
