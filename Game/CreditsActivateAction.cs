/*
 * Fades a character sprite in or out once, on the first frame this object's world y is above -2.9.
 * When _isClose is false, it picks the sprite name from _showheroId, sets alpha 0, shows the
 * sprite and tweens alpha to 1 over _showTime. When _isClose is true, it tweens the same sprite to
 * 0.
 */
using UnityEngine;

public class CreditsActivateAction : MonoBehaviour {

	private const string personSprite01 = "FengMianRenWu_01";
	private const string personSprite02 = "FengMianRenWu_03";
	private const string personSprite03 = "FengMianRenWu_02";

	public UISprite personSprite;

	private bool _isActivate;
	private Transform _thisTransfrom;

	public int _showheroId;
	public bool _isClose;

	public float _showTime = 2.0f;

	void Awake() {
		_thisTransfrom = transform;
	}

	// Update is called once per frame
	void Update () {
		if (_isActivate) {
			return;
		}
		// _isActivate latches on the first pass, so the tween starts only once for the life of
		// this component.
		if (_thisTransfrom.position.y > -2.9f) {
			_isActivate = true;
			if (_isClose) {
				toEnd();
			} else {
				show();
			}
		}
	}

	private void show() {
		switch (_showheroId) {
		case 0:
			personSprite.spriteName = personSprite01;
			break;
		case 1:
			personSprite.spriteName = personSprite02;
			break;
		case 2:
			personSprite.spriteName = personSprite03;
			break;
		}
		personSprite.alpha = 0f;
		personSprite.gameObject.SetActive (true);
		toDis ();
	}

	private void toDis() {
		TweenAlpha.Begin (personSprite.gameObject, _showTime, 1);
	}

	private void toEnd () {
		TweenAlpha.Begin (personSprite.gameObject, _showTime, 0);
	}
}
