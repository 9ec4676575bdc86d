/*
 * Shows an enemy's type, level and HP as labels on a child node of the enemy, reading the values
 * from the parent's EnemyControlBase. In the editor, OnDrawGizmos refreshes all three labels. At
 * run time, Start fills in type and level, and Update keeps HP current and the node upright.
 */
using UnityEngine;

public class EditorEnemyTip : MonoBehaviour {

	//怪物类型
	public UILabel _typeLable;
	//怪物等级类型
	public UILabel _levelLable;
	//怪物HP
	public UILabel _hpLable;

	//控制对象
	EnemyControlBase _contorlBase;

	Transform _thisTransform;

	void OnDrawGizmos(){
		GameObject enemyGameObj = this.gameObject.transform.parent.gameObject;
		_contorlBase = enemyGameObj.GetComponent<EnemyControlBase>();
		
		//编辑器模式下不需要控制旋转方向
		
		if(_contorlBase){
			// The labels are switched off while their text changes and switched back on
			// afterwards.
			_typeLable.enabled = false;
			_levelLable.enabled = false;
			_hpLable.enabled = false;
			
			_typeLable.text = "T:"+_contorlBase.type;
			_levelLable.text = "Lv:"+_contorlBase.level;
			_hpLable.text = "hp:"+_contorlBase.GetHP()+"/"+_contorlBase.GetMaxHp();
			
			_typeLable.enabled = true;
			_levelLable.enabled = true;
			_hpLable.enabled = true;
		}
	}

	//设置信息节点与控制对象的关系
	public void setContorlBase(EnemyControlBase contorlBase){
		_contorlBase = contorlBase;
	}

	void Start () {
		_thisTransform = transform;

		GameObject enemyGameObj = this.gameObject.transform.parent.gameObject;
		_contorlBase = enemyGameObj.GetComponent<EnemyControlBase>();
		if(!_contorlBase)
			return ;
		// Outside the editor the node destroys itself; Destroy takes effect at the end of the
		// frame, so the label lines below still run.
		if(!Application.isEditor)
			Destroy(this.gameObject);

		_typeLable.text = "T:"+_contorlBase.type;
		_levelLable.text = "Lv:"+_contorlBase.level;
	}

	void Update () {
		if(!_contorlBase)
			return ;
		// Zero world rotation keeps the labels level whatever the enemy's rotation.
		_thisTransform.eulerAngles = new Vector3(0,0,0);
		_hpLable.text = "hp:"+_contorlBase.GetHP()+"/"+_contorlBase.GetMaxHp();
	}


}
