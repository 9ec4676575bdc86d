/*
 * Keeps its GameObject alive across scene loads from Awake onward.
 */
using UnityEngine;

/// <summary>
/// 这个物体在切换场景时不销毁.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {
	void Awake()
	{
		DontDestroyOnLoad( this.gameObject );
	}
}
