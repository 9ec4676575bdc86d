/*
 * Editor label that estimates an enemy's flight time from its height and the scroll speed.
 */
using UnityEngine;

//该代码主要是编辑器中显示，敌人飞行预计时间用来优化出怪时间
public class EditorTimeTip : MonoBehaviour {

	public UILabel _timeLabel;

	public GameScrollEnemy _scrollEnemy;

	void OnDrawGizmos(){
		float y = this.gameObject.transform.localPosition.y;
		// Pins the node to local x = 0 and z = 0, keeping only y.
		this.gameObject.transform.localPosition = new Vector3(0f,y,0f);

		if(_timeLabel && _scrollEnemy){
			// For example, y 300 at speed -100 gives 300/100 + 3 = 6.
			float time = y/Mathf.Abs(_scrollEnemy._moveSpeed)+3;
			_timeLabel.text = "t:"+time;
		}
	}
}
