/*
 * Keeps the player's achievements across scenes. RegisterEvent feeds a category count to every
 * achievement and to the current race mode's missions, announcing each one it completes.
 * Achievements are reported to analytics and the social service; missions are only shown. On each
 * race change, Reset clears progress through the checkers and makes missions active again.
 */
using System;
using System.Collections.Generic;
using ObreDor.Social;

public class UserActionsManager : SaveableMonobehaviour {
	[UnityEngine.SerializeField] private int missionIndex = 0;
	[UnityEngine.SerializeField] private List<UserAction> userActions = new List<UserAction>();

	public static bool showLoginToGP;

	/// <summary>
	/// These single instances are shared by every UserAction; they keep no state of their own.
	/// </summary>
	public static IUserActionChecker oneRaceMaxChecker = new UserActionCheckerOneRace();
	public static IUserActionChecker sumChecker = new UserActionCheckerSum();
	public static IUserActionChecker oneRaceSumChecker = new UserActionCheckerSumOneRace();

	public int MissionIndex
	{
		get { return missionIndex; }
	}

	public void IncreaseMission(int i = 1) {
		missionIndex += i;
		MarkAsChanged();
	}

	public void RegisterEvent(UserActionCategory category, int count) {
		// Tutorial scenes record nothing, not even a save.
		if (Constants.Scenes.IsTutorial())
		{
			return;
		}
		foreach (UserAction userAction in userActions) {
			// Announced only on the call that completes the action.
			if (UpdateProgress(userAction, category, count)) {
				GameAnalyticsEvents.ReportAchievement(userAction);
				SocialPlayer.TryToReport(userAction.achievementKey);
				ShowAchievementWindow("AchievementKey", userAction.Description);
				showLoginToGP = true;
			}
		}
		// Saved after every event, so the totals are kept when nothing completes.
		MarkAsChanged();

		if (Race.pickRaceMode != null) {
			List<UserAction> missions = Race.pickRaceMode.userAction;

			// Missions belong to the race mode; they are shown but not reported.
			foreach (UserAction userAction in missions) {
				if (UpdateProgress(userAction, category, count)) {
					ShowAchievementWindow("MissionCompletedKey", userAction.DescriptionDesc);
				}
			}
		}
	}

	private void ShowAchievementWindow(string localizationTitle, string text)
	{
		AchievementWindow window = AchievementWindow.Instance;
		if (window != null)
			window.ShowAchievement(Localization.Get(localizationTitle), text);
	}

	bool UpdateProgress(UserAction userAction, UserActionCategory category, int count) {
		if (userAction.category != category)
			return false;

		UserActionStatus status = userAction.Status;
		userAction.UpdateProgress(count);
		// This is true only on the change of status. An action already Done stays Done, so later
		// events return false and are not announced twice.
		return status != userAction.Status;
	}

	public void UpdateActions() {
		foreach (UserAction action in userActions) {
			// Reports the keys of achievements that are already Bought or Done.
			if (action.Status == UserActionStatus.Bought || action.Status == UserActionStatus.Done)
				SocialPlayer.TryToReport(action.achievementKey);
		}
	}

	public static IUserActionChecker CheckerForType(UserActionCheckerType type)
	{
		switch (type) {
			case UserActionCheckerType.OneRaceMax:
				return oneRaceMaxChecker;
			case UserActionCheckerType.Sum:
				return sumChecker;
			case UserActionCheckerType.SumOneRace:
				return oneRaceSumChecker;

			default:
				throw new NotImplementedException("Action for that type is not implemented");
		}
	}

	void Start()
	{
		DataModel.RaceManager.RaceChanged += RaceManagerOnRaceChanged;
		DontDestroyOnLoad(gameObject);
	}

	void RaceManagerOnRaceChanged(RaceManager raceManager, Race race) {
		// Every race change resets progress.
		Reset();
	}

	void Reset()
	{
		foreach (UserAction userAction in userActions) {
			// OneRace and SumOneRace checkers zero progress here; the Sum checker keeps the total.
			userAction.Reset();
		}

		if (Race.pickRaceMode != null) {
			List<UserAction> missions = Race.pickRaceMode.userAction;
			foreach (UserAction userAction in missions) {
				// Missions are set back to Active without raising StatusChangedEvent, so they can
				// complete again in the new race.
				userAction.UpdateStatusSilent(UserActionStatus.Active);
				userAction.Reset();
			}
		}
	}
}
