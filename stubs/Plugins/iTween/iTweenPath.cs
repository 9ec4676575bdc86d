// Stand-in for the iTween plug-in's visual path component (iTweenPath): a named list of world points,
// registered by its pathName while enabled so that iTweenPath.GetPath(name) finds it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable()
	{
		paths[pathName] = this;
	}

	void OnDisable()
	{
		iTweenPath found;
		if (paths.TryGetValue(pathName, out found) && ReferenceEquals(found, this))
			paths.Remove(pathName);
	}

	/// <summary>A copy of the points of the enabled path of that name, or null when there is none.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath found;
		if (requestedName == null || !paths.TryGetValue(requestedName, out found) || found == null)
		{
			Debug.Log("iTweenPath: no path named " + requestedName);
			return null;
		}
		return found.nodes.ToArray();
	}
}
