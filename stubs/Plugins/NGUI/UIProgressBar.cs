// Stand-in for NGUI 3.x UIProgressBar, UISlider, UIScrollBar and UIScrollView: the bar keeps its value
// in 0..1 as NGUI does; the scroll view moves its content (its own transform, as NGUI moves the panel)
// to match its vertical bar. No art: how far the content scrolls is given in scrollHeight.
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
	public UIProgressBar verticalScrollBar;
	/// <summary>Stand-in for the content's bounds: how far it rises from the bar at 0 (top) to 1 (bottom).</summary>
	public float scrollHeight;
	Vector3 top;
	bool placed;

	// Moves the content to match the scroll bar.
	public void UpdatePosition()
	{
		if (!placed)
		{
			top = transform.localPosition;
			placed = true;
		}
		if (verticalScrollBar != null)
			transform.localPosition = top + new Vector3(0f, verticalScrollBar.value * scrollHeight, 0f);
	}
}
