using UnityEngine;

/// <summary>
/// The race scene's manager: counts the metres driven, finishes the race at its distance and
/// handles its end.
/// </summary>
public class GamePlayManager : MonoBehaviour {
	public static GamePlayManager instance;

	public GameObject networkCarLod;
	public UITexture glassTexture;
	public GameObject finishWindow;

	Race race;
	bool gameOver, reported;
	Vector3 lastPosition;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;
	}

	public bool IsGameOver() {
		return gameOver;
	}

	public static int GetWeekServerSeed() {
		return WellalorConfig.Get<int>("multiplayer_seed");
	}

	void Update() {
		Race current = DataModel.RaceManager.CurrentRace;
		if (current == null)
			return;
		Vector3 position = LocalPlayer.instance.motor.transform.position;
		if (current != race) {
			race = current;
			gameOver = reported = false;
			race.RaceStatusChanged += OnRaceStatusChanged;
		} else if (race.Status == RaceState.Race) {
			race.meters += (position - lastPosition).magnitude;
			if (race.meters >= Race.pickRaceMode.kilometers * 1000)
				race.Status = RaceState.Finished;
		}
		lastPosition = position;
		// Stored here, after the status handlers, so the ghost has its finish time.
		if (!reported && (race.Status == RaceState.Finished || race.Status == RaceState.Killed)) {
			reported = true;
			if (GhostRecorder.activeRecorder != null)
				GhostRecorder.activeRecorder.CloudStore();
		}
	}

	void OnRaceStatusChanged(Race changed) {
		if (changed.Status == RaceState.Race)
			gameOver = false;
		if (changed.Status == RaceState.Killed) {
			gameOver = true;
			if (ReviveManager.Instance != null)
				ReviveManager.Instance.reviveWindow.SetActive(true);
		}
		if (changed.Status == RaceState.Finished) {
			// Missions are counted before the finish window's animations show their stars.
			UserActionsManager actions = FindObjectOfType<UserActionsManager>();
			if (actions != null)
				actions.RegisterEvent(UserActionCategory.Distance, (int)changed.meters);
			// The mission money is the " + N" the finish window's money label shows.
			bool missionMoney = !Race.pickRaceMode.starMission && RaceMode.Stars > 0;
			DataModel.PlayerInfo.Gold += changed.Gold + (missionMoney ? DataModel.RaceNumbers.Get(changed).money : 0);
			if (FinishCameraEnabler.Instance != null)
				FinishCameraEnabler.Instance.Activate();
			finishWindow.SetActive(true);
			foreach (IAnimation animation in finishWindow.GetComponentsInChildren<IAnimation>())
				animation.StartAnimation();
		}
	}
}
