using UnityEngine;

/// <summary>
/// Boss 血条: the HUD's boss bar (combatUIPage.BossHPProgressBar, a UISlider) split into countHpNum
/// segments; the slider shows what is left of the current segment.
/// </summary>
public class BossHpManager
{
	private static BossHpManager instance;

	private float _maxHp;
	private int _countHpNum;

	public static BossHpManager getInstance
	{
		get
		{
			if(instance == null)
			{
				instance = new BossHpManager();
			}
			return instance;
		}
	}

	public void InitBossHpBar(float maxHp, int countHpNum)
	{
		_maxHp = maxHp;
		_countHpNum = Mathf.Max(1, countHpNum);
		SetBossHpBar(maxHp);
	}

	public void SetBossHpBar(float currentHp)
	{
		float segment = _maxHp / _countHpNum;
		// Hit points above the segments still left below the current one.
		float inSegment = currentHp - (Mathf.CeilToInt(currentHp / segment) - 1) * segment;
		combatUIPage.getInstacne.BossHPProgressBar.GetComponent<UISlider>().value = inSegment / segment;
	}
}
