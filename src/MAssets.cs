/*
 * Caches textures loaded from Resources by path in a lazily created static dictionary, so a
 * repeated request skips the load.
 */
using UnityEngine;
using System.Collections.Generic;

public class MAssets  {
	
	private static Dictionary<string, Texture2D> textures;
	
	public static Texture2D getTexture(string key){
		if (textures == null) {
			textures = new Dictionary<string, Texture2D>();
		}
		if (!textures.ContainsKey(key)) {
			textures.Add(key, (Texture2D)Resources.Load(key));
		}
		return textures[key];
	}
}
