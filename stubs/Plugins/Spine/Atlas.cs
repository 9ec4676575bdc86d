// Stand-in for the Spine runtime's TextureLoader and AtlasPage, and spine-unity's AtlasAsset (2.x
// era): the loader type the game implements and what it reads and fills in. No atlas is parsed, so
// no loader is called.
using UnityEngine;

namespace Spine
{
	public interface TextureLoader
	{
	}

	public class AtlasPage
	{
		public object rendererObject;
		public int width;
		public int height;
	}
}

public class AtlasAsset : ScriptableObject
{
	public Material[] materials;
}
