// Stand-in for NGUI 3.x NGUITools: SetActive, which sets an object active or inactive.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
