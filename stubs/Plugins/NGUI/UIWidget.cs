// Stand-in for NGUI 3.x widgets (UIWidget, UISprite, UILabel): the values the game sets on them are kept;
// nothing is drawn, and a sprite is only its name.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	// Sizes the widget to its sprite's pixels; with no atlas art there is no size to take.
	public void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}
