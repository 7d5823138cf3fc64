/*
 * Shortcut to the engine's current runtime platform.
 */
using UnityEngine;

public static class UnityExtensions {
	public static RuntimePlatform platform {
		get { return Application.platform; }
	}
}
