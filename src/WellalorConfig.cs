/*
 * The settings are parsed once, when the class is first used. Get converts the stored value to T,
 * so a stored long 5 read as float gives 5f, and a missing key throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MiniJSON;

/// <summary>The game's settings, from WellalorConfig.json.</summary>
public static class WellalorConfig {
	static readonly Dictionary<string, object> settings =
		(Dictionary<string, object>)Json.Deserialize(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "WellalorConfig.json")));

	public static T Get<T>(string key) {
		return (T)Convert.ChangeType(settings[key], typeof(T), CultureInfo.InvariantCulture);
	}

	public static List<string> GetVKSubscriptionGroups() {
		// Each entry is cast to string, so an entry that is not a string throws.
		return ((List<object>)settings["vk_subscription_groups"]).ConvertAll(g => (string)g);
	}
}
