/*
 * Tracks one race's mission type, metres and status, and turns metres into points and gold with
 * the static combo bonuses that RaceManager resets at each start.
 */
using System;
using ObreDor;

public class Race {
	public static PickRaceMode pickRaceMode;
	public static RaceCombos raceCombos = new RaceCombos();

	public event Action<Race> RaceStatusChanged;

	public readonly Constants.MissionType missionType;
	/// <summary>Metres driven: a point each, and a gold every ten points.</summary>
	public float meters;
	RaceState status;

	public Race(PickRaceMode mode) {
		missionType = mode.missionType;
	}

	public RaceState Status {
		get { return status; }
		set {
			status = value;
			RaceStatusChanged.CallCallback(this);
		}
	}

	public int Points {
		get { return (int)meters; }
	}

	public float PointsWithBonus {
		get { return Points * (1 + raceCombos.pointsBonus); }
	}

	public int Gold {
		// Points are divided by ten before the bonus is applied, so 257 metres with goldBonus 0.5
		// gives 25 * 1.5 = 37.5, truncated to 37.
		get { return (int)(Points / 10 * (1 + raceCombos.goldBonus)); }
	}
}
