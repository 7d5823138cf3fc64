using UnityEngine;

/// <summary>The analytics service is not part of the game: events go to the log.</summary>
public static class GameAnalyticsEvents {
	public static void ReportCheater() {
		Debug.Log("GameAnalytics: cheater");
	}

	public static void ReportAchievement(UserAction action) {
		Debug.Log("GameAnalytics: achievement " + action.id);
	}
}
