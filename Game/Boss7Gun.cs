using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 第七关Boss (BossFortress) 的侧炮: hidden until the boss transforms, then one of its launcher
/// groups fires at a time.
/// </summary>
public class Boss7Gun : MonoBehaviour
{
	/// <summary>
	/// 机炮群组: each entry is the launchers of one group (started with setAutoFrie).
	/// </summary>
	public List<GameObject> _gunGroup0;
	public List<GameObject> _gunGroup1;
	public List<GameObject> _gunGroup2;
	public List<GameObject> _gunGroup3;

	private List<GameObject> _fireGroup;

	//变形: 机炮出现
	public void startDeformation()
	{
		gameObject.SetActive(true);
	}

	//建立机炮群组
	public void startBattleById(int index)
	{
		endFireAction();
		List<GameObject>[] groups = { _gunGroup0, _gunGroup1, _gunGroup2, _gunGroup3 };
		_fireGroup = groups[index];
		for (int i = 0; i < _fireGroup.Count; i++)
		{
			EnemyLauncherBase elb = _fireGroup[i].GetComponent<EnemyLauncherBase>();
			elb.startLauncher();
			elb.initAutoCountData();
			elb.setAutoFrie(true);
		}
	}

	//关闭所有机炮
	public void endFireAction()
	{
		if (_fireGroup == null) return;
		for (int i = 0; i < _fireGroup.Count; i++)
		{
			_fireGroup[i].GetComponent<EnemyLauncherBase>().setAutoFrie(false);
		}
		_fireGroup = null;
	}
}
