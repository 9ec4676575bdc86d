// Stand-in for the Camera Filter Pack focus-blur camera image effect, with the two methods the project
// added to it: the focus centre, size and eye values are kept; nothing is drawn.
using UnityEngine;

public class CameraFilterPack_Blur_Focus : MonoBehaviour
{
	public float centerX;
	public float centerY;
	public float size;
	public float eyes;
	public bool isCloseEffect;

	public void SetEffectData(float x, float y, float size, float eyes)
	{
		centerX = x;
		centerY = y;
		this.size = size;
		this.eyes = eyes;
	}

	public void SetIsCloseEffect(bool isClose)
	{
		isCloseEffect = isClose;
	}
}
