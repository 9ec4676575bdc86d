/*
 * Toggles a pay button between its selected and unselected sprites. showBut activates the selected
 * one and hides the other, and hideBut does the reverse. Both act on the second sprite pair
 * instead when that pair is assigned and setShowBut2(true) was called.
 */
using UnityEngine;

public class PayRMBbut : MonoBehaviour {

	//有選中的tag
	public UISprite payRMBbutSe;
	//沒有選中的tag
	public UISprite payRMBbutUn;

	public UISprite payRMBbutSe2;
	public UISprite payRMBbutUn2;

	private bool _isShowBut2;

	public void setShowBut2(bool value) {
		_isShowBut2 = value;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void showBut() {

		if (isBut2() && _isShowBut2) {
			payRMBbutSe2.gameObject.SetActive(true);
			payRMBbutUn2.gameObject.SetActive(false);
			return;
		}
		payRMBbutSe.gameObject.SetActive(true);
		payRMBbutUn.gameObject.SetActive(false);
	}

	public void hideBut() {
		if (isBut2() && _isShowBut2) {
			payRMBbutSe2.gameObject.SetActive(false);
			payRMBbutUn2.gameObject.SetActive(true);
			return;
		}
		payRMBbutSe.gameObject.SetActive(false);
		payRMBbutUn.gameObject.SetActive(true);
	}

	public bool isBut2() {
		// Unity's bool conversion treats unassigned or destroyed sprites as false.
		if (payRMBbutSe2 && payRMBbutUn2) {
			return true;
		}
		return false;
	}
}
