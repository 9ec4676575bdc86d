using UnityEngine;

/// <summary>
/// 工具: whether an object has left the camera's view.
/// </summary>
public class GameTools
{
	private static GameTools instance;

	public static GameTools getInstance()
	{
		if (instance == null)
		{
			instance = new GameTools();
		}
		return instance;
	}

	public bool checkOutCamera(Camera camera, GameObject obj)
	{
		return checkOutCameraLimit(camera, obj, 0);
	}

	/// <summary>
	/// True when the object's position is outside the screen widened by limit pixels on each side
	/// (a negative limit narrows it).
	/// </summary>
	public bool checkOutCameraLimit(Camera camera, GameObject obj, float limit)
	{
		Vector3 p = camera.WorldToScreenPoint(obj.transform.position);
		return p.x < -limit || p.x > camera.pixelWidth + limit || p.y < -limit || p.y > camera.pixelHeight + limit;
	}
}
