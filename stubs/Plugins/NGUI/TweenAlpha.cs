// Stand-in for NGUI 3.x TweenAlpha: fades the UIWidget on its object from its current alpha to a target
// over a duration, one step each frame, then disables itself.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	float factor;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = go.GetComponent<TweenAlpha>();
		if (comp == null)
			comp = go.AddComponent<TweenAlpha>();
		UIWidget w = go.GetComponent<UIWidget>();
		comp.from = w != null ? w.alpha : alpha;
		comp.to = alpha;
		comp.duration = duration;
		comp.factor = 0f;
		if (duration <= 0f)
		{
			comp.Apply(1f);
			comp.enabled = false;
		}
		else
			comp.enabled = true;
		return comp;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
		Apply(factor);
		if (factor >= 1f)
			enabled = false;
	}

	void Apply(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.alpha = Mathf.Lerp(from, to, f);
	}
}
