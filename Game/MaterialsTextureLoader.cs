/*
 * Lets a Spine atlas page use one of the AtlasAsset's materials by matching the page's file name
 * to the material's main texture name. It also sets the page size from that texture. Unload does
 * nothing.
 */
using Spine;
using System.IO;
using UnityEngine;

public class MaterialsTextureLoader : TextureLoader {
	AtlasAsset atlasAsset;

	public MaterialsTextureLoader (AtlasAsset atlasAsset) {
		this.atlasAsset = atlasAsset;
	}

	public void Load (AtlasPage page, string path) {
		// For example, "hero.png" becomes "hero", and the first material whose texture has that
		// name is used.
		string name = Path.GetFileNameWithoutExtension(path);
		Material foundMaterial = null;
		foreach (Material material in atlasAsset.materials) {
			if (material.mainTexture.name == name) {
				foundMaterial = material;
				break;
			}
		}
		// With no match, a warning is logged and the page keeps no renderer object or size.
		if (foundMaterial == null) {
			UnityEngine.Debug.LogWarning("Material with texture name \"" + name + "\" not found for atlas asset: " + atlasAsset.name, atlasAsset);
			return;
		}

		page.rendererObject = foundMaterial;
		page.width = foundMaterial.mainTexture.width;
		page.height = foundMaterial.mainTexture.height;
	}

	public void Unload (object texture) {
	}
}
