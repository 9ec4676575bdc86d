/*
 * Creates one LauncherBulletGroupBase for each group id, each with bulletLine slots, and passes
 * calls on to them. addObj and setGroupAngle check the id and log it if it is out of range. The
 * movement, update, query and clear methods go through the groups by index.
 */
using System;
using UnityEngine;

public class LauncherBulletGroups
{
	private LauncherBulletGroupBase[] _groups;
	
	public LauncherBulletGroups (int groups, int bulletLine)
	{
		_groups = new LauncherBulletGroupBase[groups];
		
		for(int i = 0; i < groups; i++) {
			_groups[i] = new LauncherBulletGroupBase(bulletLine, i);
		}
	}
	
	/// <summary>
	/// 把子弹对象添加进来
	/// </summary>
	/// <param name="groupId">Group identifier.</param>
	/// <param name="obj">Object.</param>
	public virtual void addObj(int groupId, GameObject obj) {
		// The id must be between 0 and the number of groups minus 1. Other ids are logged and
		// ignored.
		if(groupId < 0 || groupId >= _groups.Length) {
			Debug.LogError("error LancherBulletGroups addObj groupId =" + groupId);
			return;
		}
		
		_groups[groupId].addObj(obj);
	}
	
	public virtual void setGroupAngle(int groupId, float angle) {
		if(groupId < 0 || groupId >= _groups.Length) {
			Debug.LogError("error LancherBulletGroups setGroupAngle groupId =" + groupId);
			return;
		}
		
		_groups[groupId].setGroupAngle(angle);
	}
	
	public virtual void updateGroups() {
		for(int i = 0; i < _groups.Length; i++) {
			LauncherBulletGroupBase thisGroup = _groups[i];
			if(thisGroup == null) {
				continue;
			}
			
			thisGroup.updateGroup();
		}	
	}
	
	public virtual void groupsTransPostion(Vector3 translate) {
		for(int i = 0; i < _groups.Length; i ++) {
			groupsTransPostionFromId(i, translate);
		}
		
	}
	
	public virtual void groupsTransPostionFromId(int id, Vector3 translate) {
		// There is no range check here, so an id outside the groups throws
		// IndexOutOfRangeException.
		LauncherBulletGroupBase group = _groups[id];
		
		if(group == null) {
			return;
		}
		group.groupsTransPostion(translate);	
	}
	
	public virtual GameObject[] getBulletGroups(int id) {
		// As in groupsTransPostionFromId, an out-of-range id throws instead of returning null.
		LauncherBulletGroupBase thisGroup = _groups[id];
		
		if(thisGroup == null) {
			return null;
		}
		
		return thisGroup.getBulletGroups();
	}
	
	public virtual void clearDatas() {
		if(_groups == null) {
			return;
		}
		for(int i = 0; i < _groups.Length; i ++) {
			LauncherBulletGroupBase thisGroup = _groups[i];
			if(thisGroup == null) {
				// A null group ends the loop, so the groups after it are not cleared. The
				// constructor fills every slot, so groups it built are never null.
				return;
			}
			thisGroup.clearData();
		}
	}
}
