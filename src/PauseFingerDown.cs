using UnityEngine;

public class PauseFingerDown : MonoBehaviour {
	/// <summary>Pauses a race; resumes a paused one through NotStarted, as GhostRecorder expects.</summary>
	public void OnFingerDown(FingerDownEvent e) {
		Race race = DataModel.RaceManager.CurrentRace;
		if (race.Status == RaceState.Race) {
			race.Status = RaceState.Paused;
			Time.timeScale = 0;
		} else if (race.Status == RaceState.Paused) {
			race.Status = RaceState.NotStarted;
			race.Status = RaceState.Race;
			Time.timeScale = 1;
		}
	}
}
