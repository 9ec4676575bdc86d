/*
 * Holds a fixed number of bullet slots, filled in order by addObj. updateGroup moves each filled
 * slot 0.1 units along its own angle. The angles start at 1 minus the group angle and fall by 20
 * degrees per filled slot. The translate methods shift every bullet, and clearData empties all
 * slots.
 */
using UnityEngine;

public class LauncherBulletGroupBase
{
	protected int _bulletLine;
	
	private GameObject[] _objs;
	private int _addCount;
	private int _groupId;
	private float _groupAngle;
	
	public float _angle;
	private float _angleSpeed = 20;

	
	public LauncherBulletGroupBase (int bulletLine, int groupId)
	{
		_bulletLine = bulletLine;
		_groupId = groupId;
		_objs = new GameObject[bulletLine];
		initData();
	}
	
	public void setGroupAngle(float angle) {
		_groupAngle = angle;
	}
	
	protected virtual void initData() {
		_addCount = 0;
	}

	public int getBulletLine() {
		return	_bulletLine;
	}
	
	public void addObj(GameObject obj) {
		// Once all _bulletLine slots are full, further objects are logged and dropped.
		if(_addCount >= _objs.Length) {
			Debug.LogError("Warning LanucherBulletGroup addObj size < " + _addCount);
			return;
		}
	
		_objs[_addCount] = obj;
		_addCount++;
	}
	
	public virtual void updateGroup() {
		float angle = -_groupAngle;
		float angleOffset = 1;
		for(int i = 0; i < _objs.Length; i++) {
			GameObject thisObj = _objs[i];
			// An empty slot is skipped before the angle steps, so only filled slots use up an
			// angle. With a group angle of 30, the first filled slots move at -29, -49 and -69
			// degrees.
			if(thisObj == null) {
				continue;
			}
			
			thisObj.transform.position = BJGameTools.getInstance().getPostionFromAngle(0.1f, angle + angleOffset, thisObj.transform.position);
			
			angle -= _angleSpeed;
		}
	}
	
	public virtual void translateGroup(Vector3 translate) {
		for(int i = 0; i < _objs.Length; i++) {
			GameObject thisObj = _objs[i];
			if(thisObj == null) {
				continue;
			}
			// Transform.Translate moves in the object's local space by default. groupsTransPostion
			// below adds the offset in world space instead.
			thisObj.transform.Translate(translate);
		}	
	}
	
	
	/// <summary>
	/// 所有的子弹组,进行移动
	/// </summary>
	/// <param name="translate"></param>
	public virtual void groupsTransPostion(Vector3 translate) {
		for(int i = 0; i < _objs.Length; i++) {
			GameObject thisObj = _objs[i];
			if(thisObj == null) {
				continue;
			}
			thisObj.transform.position = thisObj.transform.position + translate;
		}	
	}
	
	public virtual GameObject[] getBulletGroups() {
		// This returns the group's own array, so changes made through it change the group.
		return _objs;
	}
	
	public virtual void clearData() {
		for(int i = 0; i < _objs.Length; i++) {
			_objs[i] = null;
		}
		_addCount = 0;
	}
}
