// Stand-in for NGUI 3.x UIProgressBar, UISlider, UIScrollBar and UIScrollView: the bar keeps its value
// in 0..1 as NGUI does; the scroll view's content layout is not modelled.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class UIScrollView : MonoBehaviour
{
	// Moves the content to match the scroll bars; there is no content layout to move here.
	public void UpdatePosition()
	{
	}
}
