/*
 * Finds a sprite by name inside an atlas loaded from a Resources path, keeping each path's sprite
 * array in a static dictionary. It logs a warning and returns null when no sprite matches.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ImageAtlasManager
{
    private static Dictionary<string, Sprite[]> loadedObjects = new Dictionary<string, Sprite[]>();

    public static Sprite GetSprite(string atlasPath, string name) {
        if (!loadedObjects.ContainsKey(atlasPath)) loadedObjects[atlasPath] = Resources.LoadAll<Sprite>(atlasPath);
		Debug.Log("atlasPath:" + atlasPath + " name:" + name);
		loadedObjects[atlasPath] = Resources.LoadAll<Sprite>(atlasPath);

		Sprite[] sprites = loadedObjects[atlasPath];
		Debug.Log(sprites);
		Debug.Log(sprites.Length);
		// A linear search returns the first sprite whose name matches exactly.
		for (int i = 0; i < sprites.Length; i++) {
			if (sprites[i].name == name)
				return sprites[i];
		}

		Debug.LogWarningFormat("[Cant get icon] name: {0}", name);
		return null;
    }
}
