using UnityEngine;

/// <summary>
/// 选择战机: one fighter on the select page; ID is the plane id (1 to 4).
/// </summary>
public class PlaneMode : MonoBehaviour
{
	public int ID;
}
