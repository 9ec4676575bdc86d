/*
 * Drops a boss's coin burst: one pass takes 121 gold or normal coins from the shared pool at a
 * single point, and a second pass gives every coin a rotation and speed so they fly out in evenly
 * spaced rings before being pulled to a player. The bands of indices used in the two loops must
 * match.
 */
using UnityEngine;

public class bossDropManager : MonoBehaviour {
	private int state;

	public void SpawBossDropMoney(Vector3 pos){
		// 121 coins is one centre coin plus rings of 5, 10, 24, 30 and 51; the same index bands
		// decide the coin type here and the speed and angle in updateMove.
		dropMoneyArray = new GameObject[121];
		for (int i = 0; i < 121; i++) {
			GameObject go=null;
			if(i==0){
				go = GameUpdate.gamePool.InitializePropMoneyGold (pos);
			}else if(i >= 1 && i < 6){
				go = GameUpdate.gamePool.InitializePropMoneyGold (pos);
			}
			else if (i >= 6 && i < 16) {
				go = GameUpdate.gamePool.InitializePropMoneyNormal (pos);
			}else if (i >= 16 && i < 40) {
				go = GameUpdate.gamePool.InitializePropMoneyGold (pos);
			}else if (i >= 40 && i < 70) {
				go = GameUpdate.gamePool.InitializePropMoneyNormal (pos);
			}
			else if (i >= 70 && i < 121) {
				go = GameUpdate.gamePool.InitializePropMoneyGold (pos);
			}
			// Free fall stays off until updateMove has set the angle and speed, then it is
			// switched back on.
			go.GetComponent<propsActionControl>().isFreeMoveDown=false;
			dropMoneyArray[i]=go;
		}
		updateMove ();
	}

	private GameObject[] dropMoneyArray;
	private void updateMove(){
		int addNum = 0;
		for (int i = 0; i < 121; i++) {
			// The angle is set before the step is added, and every ring's steps add up to about a
			// full turn (5×72, 10×36, 24×15, 30×12 = 360, 51×7 = 357). Because of this each ring
			// starts again at an angle equal to 0°.
			dropMoneyArray [i].transform.localEulerAngles = new Vector3 (0, 0, addNum);
			if(i==0){
				dropMoneyArray[i].GetComponent<propsActionControl>().freeSpeed=0f;
			}else if (i >= 1 && i < 6) {
				dropMoneyArray[i].GetComponent<propsActionControl>().freeSpeed=50f;
				addNum += 72;

			}
			else if (i >= 6 && i < 16) {
				dropMoneyArray[i].GetComponent<propsActionControl>().freeSpeed=100f;
				addNum += 36;
			}else if (i >= 16 && i < 40) {
				dropMoneyArray[i].GetComponent<propsActionControl>().freeSpeed=150f;
				addNum +=15;
			}else if (i >= 40 && i < 70) {
				dropMoneyArray[i].GetComponent<propsActionControl>().freeSpeed=200f;
				addNum +=12;
			}
			else if (i >= 70 && i < 121) {
				dropMoneyArray[i].GetComponent<propsActionControl>().freeSpeed=250f;
				addNum +=7;
			}
			// The free-fall branch in propsActionControl.Update runs only when isMove is false.
			// After 1 s of flying out, a coin is pulled toward any player within 5000 units.
			dropMoneyArray[i].GetComponent<propsActionControl>().isFreeMoveDown=true;
			dropMoneyArray[i].GetComponent<propsActionControl>().freeDelayTime=1f;
			dropMoneyArray[i].GetComponent<propsActionControl>().setCheckDistance (5000f);
		}

	}
}
