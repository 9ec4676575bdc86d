// Stand-in for the Spine runtime's TextureLoader and AtlasPage, and spine-unity's AtlasAsset (2.x
// era): what a texture loader reads and fills in. No atlas is parsed.
using UnityEngine;

namespace Spine
{
	public interface TextureLoader
	{
		void Load(AtlasPage page, string path);
		void Unload(object texture);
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
