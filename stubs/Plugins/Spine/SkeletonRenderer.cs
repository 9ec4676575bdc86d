// Stand-in for spine-unity's SkeletonRenderer and SkeletonDataAsset (2.x era). Nothing is drawn: it
// holds the skeleton data asset and, as spine-unity requires one, makes sure a MeshRenderer is there.
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;

	public virtual void Awake()
	{
		if (GetComponent<MeshRenderer>() == null)
			gameObject.AddComponent<MeshRenderer>();
	}
}

public class SkeletonDataAsset : ScriptableObject
{
}
