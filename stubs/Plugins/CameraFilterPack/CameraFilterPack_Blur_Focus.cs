// Stand-in for the Camera Filter Pack focus-blur camera image effect, with the two methods the project
// added to it. Nothing is drawn and nothing reads the values back, so the methods do nothing.
using UnityEngine;

public class CameraFilterPack_Blur_Focus : MonoBehaviour
{
	public void SetEffectData(float x, float y, float size, float eyes)
	{
	}

	public void SetIsCloseEffect(bool isClose)
	{
	}
}
