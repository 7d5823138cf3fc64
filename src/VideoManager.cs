/*
 * Thin wrapper over Unity Ads: it checks readiness and passes the show result to the callback.
 */
using System;
using UnityEngine.Advertisements;

public static class VideoManager {
	public static bool CanShowVideo() {
		return Advertisement.IsReady();
	}

	public static void ShowVideo(Action<ShowResult> callback) {
		// A null zone id asks Unity Ads for its default placement.
		Advertisement.Show(null, new ShowOptions { resultCallback = callback });
	}
}
