using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Configuration {
	public string bundleID;
	public List<PlatformConfiguration> platformConfigs;

	/// <summary>Null when there is none for that platform.</summary>
	public PlatformConfiguration GetPlatformConfig(RuntimePlatform platform) {
		return platformConfigs.Find(c => c.platform == platform);
	}
}
