/*
 * Tests the race scene: finishing at the set distance and the back button's pause, resume and kill
 * handling. It also covers the finish counters that credit gold and experience, double points
 * after an ad, and user actions counted by checker type. PlaceRace wires the finish window's
 * counters, rows and double-points button, an achievement window and a UserActionsManager, then
 * starts the race. Drive moves the car 10 units per frame.
 */
using System.Collections.Generic;
using System.IO;
using Constants;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RaceTests : EngineTest {
	GamePlayManager manager;
	Transform car;
	AchievementWindow achievements;
	UserActionsManager actions;
	AnimationMultipleLabels labels;
	GameFinishScrollDelegate rows;
	DoublePointsFinishGame doubling;

	/// <summary>The race scene: a 100 m race with one mission of 50 m.</summary>
	void PlaceRace(params UserAction[] achievementList) {
		manager = Place<GamePlayManager>();
		GameObject finish = manager.finishWindow = new GameObject("Finish");
		// The finish window starts hidden, so tests can see it opened at the finish.
		finish.SetActive(false);
		labels = finish.AddComponent<AnimationMultipleLabels>();
		labels.moneyCounter = Prefabs.Child<UILabel>(finish, "Money").gameObject.AddComponent<LabelCounter>();
		labels.moneyCounter.label = labels.moneyCounter.GetComponent<UILabel>();
		labels.pointsCounter = Prefabs.Child<UILabel>(finish, "Points").gameObject.AddComponent<LabelCounter>();
		labels.pointsCounter.label = labels.pointsCounter.GetComponent<UILabel>();
		rows = finish.AddComponent<GameFinishScrollDelegate>();
		rows.scrollView = finish.AddComponent<DynamicScrollView>();
		rows.scrollView.scrollDelegate = rows;
		rows.prefab = Prefabs.PropertyRow();
		doubling = Prefabs.Child<DoublePointsFinishGame>(finish, "Double");
		doubling.finishScrollDelegate = rows;
		doubling.scrollView = rows.scrollView;
		doubling.animationLabels = labels;
		var player = Place<LocalPlayer>();
		player.motor = player.gameObject.AddComponent<PlayerCarMotor>();
		car = player.transform;
		achievements = Place<AchievementWindow>();
		achievements.titleLabel = Place<UILabel>();
		achievements.descriptionLabel = Place<UILabel>();
		achievements.achievementShowable = Place<Showable>();
		actions = Place<UserActionsManager>();
		SetField(actions, "userActions", new List<UserAction>(achievementList));
		Race.pickRaceMode = new PickRaceMode { kilometers = 0.1f };
		Race.pickRaceMode.userAction.Add(new UserAction { id = "Mission", type = UserActionCheckerType.OneRaceMax, category = UserActionCategory.Distance, requirement = 50 });
		// One frame lets the placed components start before the race does.
		Frames(1);
		DataModel.RaceManager.StartRace();
	}

	void Drive(int frames) {
		for (int i = 0; i < frames; i++) {
			car.position += new Vector3(0, 0, 10);
			Frames(1);
		}
	}

	[Fact]
	public void ARaceFinishesAtItsDistanceAndReportsIt() {
		PlaceRace();
		var camera = Place<FinishCameraEnabler>();
		camera.disableCamera = Place<Camera>();
		camera.enableCamera = Place<Camera>();
		Drive(10);
		Assert.Equal(RaceState.Race, DataModel.RaceManager.CurrentRace.Status);
		Drive(2);
		// After 10 frames the car has gone 100 units and the race still runs, and two more frames
		// finish it.
		Assert.Equal(RaceState.Finished, DataModel.RaceManager.CurrentRace.Status);
		Assert.True(manager.finishWindow.activeSelf && !camera.disableCamera.enabled);
		Assert.Equal("Mission completed!", achievements.titleLabel.text);
		// The 50 m mission is met on the way, giving the popup and one star.
		Assert.Equal(1, RaceMode.Stars);
	}

	[Fact]
	public void GameBackButtonPausesResumesAndEndsAKilledRace() {
		PlaceRace();
		var revive = Place<ReviveManager>();
		revive.reviveWindow = new GameObject("Revive");
		var back = Place<GameBackButton>();
		SetField(back, "backButton", back.gameObject.AddComponent<PauseFingerDown>());
		Race race = DataModel.RaceManager.CurrentRace;
		var statuses = new List<RaceState>();
		race.RaceStatusChanged += r => statuses.Add(r.Status);
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		// Resuming from pause passes through NotStarted before Race.
		Assert.Equal(new[] { RaceState.Paused, RaceState.NotStarted, RaceState.Race }, statuses);
		Assert.Equal(1, Time.timeScale);
		race.Status = RaceState.Killed;
		// Killing the race ends the game and shows the revive window. Escape then closes it and
		// finishes the race, and a further Escape changes nothing.
		Assert.True(manager.IsGameOver() && revive.reviveWindow.activeSelf);
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.False(revive.reviveWindow.activeSelf);
		Assert.Equal(RaceState.Finished, race.Status);
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal(RaceState.Finished, race.Status);
	}

	[Fact]
	public void FinishLabelsCountTheRaceAndCreditOnlyTheDifference() {
		PlaceRace();
		bool finished = false;
		labels.AnimationFinished += a => finished = true;
		int gold = DataModel.PlayerInfo.Gold;
		Drive(12);
		// Six frames let the counters run to their ends.
		Frames(6);
		Assert.Equal("100", labels.pointsCounter.label.text);
		Assert.Equal("10 + 100", labels.moneyCounter.label.text);
		Assert.True(finished);
		// The money label's 10 + 100 make the 110 gold credited and saved to PlayerInfo.json.
		Assert.Equal(gold + 110, (int)DataModel.PlayerInfo.Gold);
		Assert.Contains("\"gold\":" + (gold + 110), File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerInfo.json")));
		Race.raceCombos.Multiply(BoosterType.Money, 3);
		labels.StartAnimation();
		// With the money combo tripled, the animation runs again and adds only 20. That is 10 × 3
		// + 100 = 130 minus the 110 already credited.
		Assert.Equal(gold + 130, (int)DataModel.PlayerInfo.Gold);
	}

	[Fact]
	public void AnimationAddExpAddsTheRaceExperienceOnceWhenStarred() {
		PlaceRace();
		var exp = Prefabs.Child<AnimationAddExp>(manager.finishWindow, "Exp");
		int finished = 0;
		exp.AnimationFinished += a => finished++;
		DataModel.PlayerInfo.SetExpSilent(900);
		Drive(12);
		exp.StartAnimation();
		Assert.Equal(1150, DataModel.PlayerInfo.Exp);
		// 900 experience plus the 250 of the starred race gives 1150, level 2.
		Assert.Equal(2, DataModel.PlayerInfo.Level);
		Time.timeScale = 0;
		Frames(8);
		Assert.Equal(0, finished);
		Frames(3);
		// The animation still ends with timeScale 0: not within 8 frames of 0.1 s, but within 3
		// more.
		Assert.Equal(1, finished);
	}

	[Fact]
	public void DoublePointsNeedsAVideoAndDoublesTheRewardsOnce() {
		PlaceRace();
		Drive(12);
		Frames(6);
		// The double-points button stays hidden after the finish, and a click before Advertisement
		// is initialized gives no bonus.
		Assert.False(doubling.gameObject.activeSelf);
		doubling.gameObject.SetActive(true);
		doubling.SendMessage("OnClick");
		Assert.Equal(0, Race.raceCombos.goldBonus);
		Advertisement.Initialize(Android.APP_ID);
		int gold = DataModel.PlayerInfo.Gold;
		doubling.SendMessage("OnClick");
		doubling.SendMessage("OnClick");
		Assert.Equal(1, Race.raceCombos.goldBonus);
		// Two clicks after initializing give one bonus and 10 more gold, not two.
		Assert.Equal(gold + 10, (int)DataModel.PlayerInfo.Gold);
		Assert.Equal("+100%", rows.scrollView.GetObjectAt(3).GetComponent<ScrollItemPropertyView>().valueLabel.text);
		Assert.Equal("Extra gold", rows.scrollView.GetObjectAt(2).GetComponent<ScrollItemPropertyView>().captionLabel.text);
	}

	[Fact]
	public void UserActionsCountByCheckerTypeAndReportCompletionsOnce() {
		// Every action counts distance toward 10 and takes its checker type as id.
		UserAction Make(UserActionCheckerType type, string key = "") =>
			new UserAction { id = type.ToString(), type = type, category = UserActionCategory.Distance, requirement = 10, achievementKey = key };
		UserAction max = Make(UserActionCheckerType.OneRaceMax), sum = Make(UserActionCheckerType.Sum, "sumKey"),
			oneRace = Make(UserActionCheckerType.SumOneRace), bought = Make(UserActionCheckerType.Sum, "boughtKey"), far = Make(UserActionCheckerType.Sum);
		// bought is already Bought, and far needs 100, so neither completes by events during the
		// test.
		bought.UpdateStatusSilent(UserActionStatus.Bought);
		far.requirement = 100;
		PlaceRace(max, sum, oneRace, bought, far);
		// Signing in the local user lets achievements be reported.
		Social.localUser.Authenticate(null);
		actions.RegisterEvent(UserActionCategory.Distance, 6);
		actions.RegisterEvent(UserActionCategory.Distance, 3);
		// After events of 6 and 3, OneRaceMax holds 3 while both sums hold 9.
		Assert.Equal(new[] { 3, 9, 9 }, new[] { max.Progress, sum.Progress, oneRace.Progress });
		DataModel.RaceManager.StartRace();
		// A new race zeroes OneRaceMax and SumOneRace but keeps Sum at 9.
		Assert.Equal(new[] { 0, 9, 0 }, new[] { max.Progress, sum.Progress, oneRace.Progress });
		actions.RegisterEvent(UserActionCategory.Distance, 1);
		// One more meter brings Sum to its 10. That marks it Done, shows the popup and saves
		// progress 10.
		Assert.Equal(UserActionStatus.Done, sum.Status);
		Assert.Equal("Achievement unlocked!", achievements.titleLabel.text);
		Assert.Contains("\"progress\":10", File.ReadAllText(Path.Combine(Application.persistentDataPath, "UserActionsManager.json")));
		achievements.titleLabel.text = "";
		actions.RegisterEvent(UserActionCategory.Distance, 1);
		// A second event after completion shows no popup again.
		Assert.Equal("", achievements.titleLabel.text);
		Loading.LoadScene(Scenes.RACE_TUTORIAL);
		actions.RegisterEvent(UserActionCategory.Distance, 5);
		// In the tutorial scene the event of 5 is not counted, so max stays at the 1 from the
		// event before.
		Assert.Equal(1, max.Progress);
		actions.UpdateActions();
		string[] reported = null;
		Social.LoadAchievements(a => reported = System.Array.ConvertAll(a, x => x.id));
		// Only the two actions with achievement keys are reported: the done Sum and the bought
		// one.
		Assert.Equal(new[] { "sumKey", "boughtKey" }, reported);
		Engine.Reset();
		DataModel.Init();
		var loaded = (List<UserAction>)typeof(UserActionsManager).GetField("userActions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Place<UserActionsManager>());
		Assert.Equal(UserActionStatus.Done, loaded[1].Status);
		// After a reset and reload the saved state remains. Sum is Done, and far has 6 + 3 + 1 + 1
		// = 11, without the tutorial's 5.
		Assert.Equal(11, loaded[4].Progress);
		// An undefined checker type throws NotImplementedException on update.
		Assert.Throws<System.NotImplementedException>(() => Make((UserActionCheckerType)9).UpdateProgress(1));
	}
}
