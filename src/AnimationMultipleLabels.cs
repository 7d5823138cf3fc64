/*
 * Counts the finish screen's points and money labels up to the current race totals over `timer`.
 * racePoints and raceGold remember the totals last shown, so a second call, for example after a
 * bonus, counts on from the old numbers instead of from zero.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using ObreDor;
using UnityEngine;

public class AnimationMultipleLabels : IAnimation {
    public LabelCounter moneyCounter;
    public LabelCounter pointsCounter;
    int racePoints;
    int raceGold;
	public float timer = 0.5f;

    public override event Action<IAnimation> AnimationFinished;

    public override void StartAnimation() {
        Race race = DataModel.RaceManager.CurrentRace;
        int nextRacePoints = (int)race.PointsWithBonus;
        ObscuredInt nextRaceGold = race.Gold;

        moneyCounter.CompleteEvent = CompleteEvent;
        pointsCounter.SetNumber(nextRacePoints, timer, racePoints);
        moneyCounter.SetNumber(nextRaceGold, timer, raceGold);
        // Gold is credited only on a later call, as the difference from the last shown total. For
        // example, if 120 was shown and the total is now 240, the player gains 120. On the first
        // call raceGold is 0, so nothing is added here.
        if (raceGold > 0)
            DataModel.PlayerInfo.Gold += (nextRaceGold - raceGold);

        racePoints = nextRacePoints;
        raceGold = nextRaceGold;
	}

    private void CompleteEvent(LabelCounter counter) {
        // AnimationFinished is raised only in this case, after the bonus money is appended to the
        // label; in other cases this handler does not raise it.
        if (!Race.pickRaceMode.starMission && RaceMode.Stars > 0)
        {
            RaceNumber raceNumber = DataModel.RaceNumbers.Get(DataModel.RaceManager.CurrentRace);
            moneyCounter.label.text = moneyCounter.label.text + " + " + raceNumber.money;
            AnimationFinished.CallCallback(this);
        }
    }

   
}
