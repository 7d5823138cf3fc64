/*
 * Builds each race from the static pick mode, resets the shared combos and announces the new race
 * before setting its status to Race.
 */
using System;

public class RaceManager {
	public Race CurrentRace;

	public event Action<RaceManager, Race> RaceChanged;

	public void StartRace() {
		Race race = new Race(Race.pickRaceMode);
		Race.raceCombos = new RaceCombos();
		CurrentRace = race;
		if (RaceChanged != null)
			RaceChanged(this, race);
		// Comes after RaceChanged, so a handler that subscribes to the new race's
		// RaceStatusChanged there also gets this change.
		race.Status = RaceState.Race;
	}
}
