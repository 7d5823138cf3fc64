using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The art is missing: each asset is a blank placeholder of its name.</summary>
public static class AssetsLoader {
	static readonly List<UnityEngine.Object> loaded = new List<UnityEngine.Object>();

	public static void LoadObj<T>(string bundle, string name, Action<T> callback) where T : UnityEngine.Object {
		var asset = (T)(UnityEngine.Object)new Texture2D(1, 1) { name = name };
		loaded.Add(asset);
		callback(asset);
	}

	public static void Unload() {
		foreach (UnityEngine.Object asset in loaded)
			UnityEngine.Object.Destroy(asset);
		loaded.Clear();
	}
}
