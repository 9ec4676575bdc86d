using UnityEngine;

/// <summary>
/// 游戏工具: the game scene's containers and the two players' planes (registered by
/// GameCameraManager and GameUpdate), the pause flag, and the angle helpers. Angles are Unity z
/// angles in degrees: 0 points up and Quaternion.Euler(0,0,a) turns counter-clockwise.
/// </summary>
public class BJGameTools
{
	public const float DEGREES_TO_RADIANS = 0.017453292f;

	private static BJGameTools instance;

	public static BJGameTools getInstance()
	{
		if (instance == null)
		{
			instance = new BJGameTools();
		}
		return instance;
	}

	private bool _isPause;
	private GameObject _playerOne;
	private GameObject _playerTwo;
	private GameObject _controlGame;
	private GameObject _enemyBulletParent;
	private GameObject _planeChangeBlackEffect;
	private GameObject _propParent;
	private GameObject _propMoneyParent;
	private GameObject _launcherDestroyParent;
	private GameObject _effectGround;

	public bool isPause()
	{
		return _isPause;
	}

	public void Pause()
	{
		_isPause = true;
	}

	public void Resume()
	{
		_isPause = false;
	}

	public GameObject getPlayerOne()
	{
		return _playerOne;
	}

	public void setPlayerOne(GameObject obj)
	{
		_playerOne = obj;
	}

	public GameObject getPlayerTwo()
	{
		return _playerTwo;
	}

	public void setPlayerTwo(GameObject obj)
	{
		_playerTwo = obj;
	}

	public GameObject getControlGame()
	{
		return _controlGame;
	}

	public void setControlGame(GameObject obj)
	{
		_controlGame = obj;
	}

	public GameObject getEnemyBulletParent()
	{
		return _enemyBulletParent;
	}

	public void setEnemyBulletParent(GameObject obj)
	{
		_enemyBulletParent = obj;
	}

	public GameObject getPlaneChangeBlackEffect()
	{
		return _planeChangeBlackEffect;
	}

	public void setPlaneChangeBlackEffect(GameObject obj)
	{
		_planeChangeBlackEffect = obj;
	}

	public void setPropParent(GameObject obj)
	{
		_propParent = obj;
	}

	public GameObject getPropMoneyParent()
	{
		return _propMoneyParent;
	}

	public void setPropMoneyParent(GameObject obj)
	{
		_propMoneyParent = obj;
	}

	public GameObject getLauncherDestroyParent()
	{
		return _launcherDestroyParent;
	}

	public void setLauncherDestroyParent(GameObject obj)
	{
		_launcherDestroyParent = obj;
	}

	public GameObject getEffectGround()
	{
		return _effectGround;
	}

	public void setEffectGround(GameObject obj)
	{
		_effectGround = obj;
	}

	/// <summary>
	/// The z angle that turns up (0,1) toward the target: Euler(0,0,angle)*Vector3.up points from→to.
	/// </summary>
	public float PointToAngle(Vector3 from, Vector3 to)
	{
		return Mathf.Atan2(-(to.x - from.x), to.y - from.y) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The point distance away from origin at the given angle, clockwise from up: sine to x, cosine to y.
	/// </summary>
	public Vector3 getPostionFromAngle(float distance, float angle, Vector3 origin)
	{
		float radian = angle * DEGREES_TO_RADIANS;
		return new Vector3(origin.x + Mathf.Sin(radian) * distance, origin.y + Mathf.Cos(radian) * distance, origin.z);
	}

	/// <summary>
	/// The nearer of the players' planes that exist, or null.
	/// </summary>
	public GameObject getMinDistanceHero(GameObject from)
	{
		GameObject nearest = null;
		float min = float.MaxValue;
		foreach (GameObject hero in new GameObject[] { _playerOne, _playerTwo })
		{
			if (hero == null || !hero.activeInHierarchy)
			{
				continue;
			}
			float distance = Vector3.Distance(from.transform.position, hero.transform.position);
			if (distance < min)
			{
				min = distance;
				nearest = hero;
			}
		}
		return nearest;
	}

	/// <summary>
	/// The angle toward the nearest plane; straight down (180) when there is none.
	/// </summary>
	public float getMinDistranceAngle(GameObject from)
	{
		GameObject hero = getMinDistanceHero(from);
		if (hero == null)
		{
			return 180;
		}
		return PointToAngle(from.transform.position, hero.transform.position);
	}

	/// <summary>
	/// Turns self about z so that its up axis faces the target.
	/// </summary>
	public static void LookAtY(Transform self, Transform target)
	{
		self.rotation = Quaternion.Euler(0, 0, getInstance().PointToAngle(self.position, target.position));
	}
}
