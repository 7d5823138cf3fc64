/*
 * Tests ghost races. GhostRecorder samples the player's run and uploads it, and PVPGhostPreloader
 * lists the ghost results and chooses which ghosts to race. PVPGhostManager spawns ghost cars that
 * replay their recorded paths. Ghost builds a run along the x axis. PlaceRaceScene gives the scene
 * a GamePlayManager and the local player's car, whose transform is kept in car.
 */
using System.Collections.Generic;
using ObreDor.Ghosts;
using ObreDor.Social;
using UnityEngine;
using VK;
using Xunit;

public class GhostTests : EngineTest {
	Transform car;

	void PlaceRaceScene() {
		Place<GamePlayManager>().finishWindow = new GameObject("Finish");
		var player = Place<LocalPlayer>();
		player.motor = player.gameObject.AddComponent<PlayerCarMotor>();
		car = player.transform;
	}

	static PVPData Ghost(string userId, float time, bool finished, params float[] xs) {
		var data = new PVPData { userId = userId, seed = 42, carId = "Coupe", colorId = "ColorBlue", vynilId = "Unknown", finished = finished, finishTime = time };
		// The first frame has time 0 and each later one 0.5, so xs of 5, 15 and 25 are reached at
		// 0, 0.5 and 1 s.
		foreach (float x in xs)
			data.frames.Add(new PVPFrame(data.frames.Count == 0 ? 0 : 0.5f, new Vector3(x, 0, 0), Quaternion.Euler(0, 90, 0)));
		data.keys = xs.Length;
		return data;
	}

	[Fact]
	public void GhostRecorderSamplesTimesAndUploadsTheRun() {
		PlaceRaceScene();
		Race.pickRaceMode = new PickRaceMode { kilometers = 100 };
		DataModel.RaceManager.StartRace();
		var recorder = car.gameObject.AddComponent<GhostRecorder>();
		recorder.CloudStore();
		recorder.Record();
		Frames(4, 0.25f);
		Assert.Equal(3, recorder.data.keys);
		// Four frames of 0.25 s make 1 s. Keys at the start and every 0.5 s give three, stored
		// with the gaps 0, 0.5 and 0.5.
		Assert.Equal(new[] { 0f, 0.5f, 0.5f }, recorder.data.frames.ConvertAll(f => f.timeSLL));
		Race race = DataModel.RaceManager.CurrentRace;
		// Paused frames add no time. The NotStarted then Race steps resume the run, and two more
		// frames add 0.5 s, so the finish time is 1 + 0.5 = 1.5.
		race.Status = RaceState.Paused;
		Frames(4, 0.25f);
		race.Status = RaceState.NotStarted;
		race.Status = RaceState.Race;
		Frames(2, 0.25f);
		race.Status = RaceState.Finished;
		Assert.True(recorder.data.finished);
		Assert.Equal(1.5f, recorder.data.finishTime, 3);
		List<GhostTime> results = null;
		Frames(1);
		ParseServer.GetGhostResults(new[] { recorder.data.userId }, r => results = r);
		// The upload and the result lookup each need a frame to answer.
		Frames(1);
		Assert.Equal(1.5f, results[0].time, 3);

		Object.Destroy(recorder);
		DataModel.RaceManager.StartRace();
		recorder = car.gameObject.AddComponent<GhostRecorder>();
		recorder.Record();
		Frames(1);
		DataModel.RaceManager.CurrentRace.Status = RaceState.Killed;
		DataModel.RaceManager.CurrentRace.Status = RaceState.Finished;
		Assert.False(recorder.data.finished);
		// A run killed before finishing keeps finished false and the 99999 finish time, the same
		// values Ghost gives a run that did not finish.
		Assert.Equal(99999, recorder.data.finishTime);
	}

	/// <summary>
	/// tabs[0] to tabs[4] become the loading, login, main view, start and disabled-start objects.
	/// The scroll delegate and its DynamicScrollView point at each other.
	/// </summary>
	static PVPGhostPreloader PlacePreloader(GameObject[] tabs) {
		var preloader = new GameObject("Preloader").AddComponent<PVPGhostPreloader>();
		preloader.LoadingTab = tabs[0];
		preloader.LoginTab = tabs[1];
		preloader.MainViewTab = tabs[2];
		preloader.StartButton = tabs[3];
		preloader.DisabledStartButton = tabs[4];
		preloader.scrollView = preloader.gameObject.AddComponent<GhostTimeShowDelegate>();
		preloader.scrollView.scrollView = preloader.gameObject.AddComponent<DynamicScrollView>();
		preloader.scrollView.scrollView.scrollDelegate = preloader.scrollView;
		preloader.scrollView.prefab = Prefabs.GhostResultRow();
		return preloader;
	}

	[Fact]
	public void PreloaderListsTheGhostResultsAndLoadsTheGhosts() {
		var tabs = new GameObject[5];
		for (int i = 0; i < tabs.Length; i++)
			tabs[i] = new GameObject("Tab" + i);
		VKSdk.Logout();
		var preloader = PlacePreloader(tabs);
		Frames(1);
		// While signed out, only the login tab is expected to show after a frame.
		Assert.True(tabs[1].activeSelf && !tabs[0].activeSelf && !tabs[2].activeSelf);
		Object.Destroy(preloader.gameObject);
		VKSdk.Login();
		ParseServer.SaveUserGhost(SerializationExt.SimpleSerialize(Ghost("1001", 9500, true, 0, 1)), null);
		ParseServer.SaveUserGhost(SerializationExt.SimpleSerialize(Ghost("1002", 61.5f, true, 0, 1)), null);
		ParseServer.SaveUserGhost(SerializationExt.SimpleSerialize(Ghost("1003", 99999, false, 0, 1)), null);
		preloader = PlacePreloader(tabs);
		// Three frames are given for the results to arrive and the rows to fill.
		Frames(3);
		Assert.True(VKSdk.IsMember("club1001"));
		Assert.True(tabs[3].activeSelf && !tabs[4].activeSelf && tabs[2].activeSelf);
		var rows = new List<PlayerTopItem>();
		for (int i = 0; i < 3; i++)
			rows.Add(preloader.scrollView.scrollView.GetObjectAt(i).GetComponent<PlayerTopItem>());
		Assert.Equal(new[] { "1", "Boris Racer", "1:01.50" }, new[] { rows[0].placeLabel.text, rows[0].nameLabel.text, rows[0].timeLabel.text });
		// Only the 61.5 s run is timed, shown as 1:01.50. The finished 9500 s run and the
		// unfinished one both read DNF, and row 1 is the one marked as the player's own.
		Assert.Equal("DNF", rows[1].timeLabel.text);
		Assert.True(rows[1].meMark.activeSelf && !rows[0].meMark.activeSelf);
		Assert.Equal("DNF", rows[2].timeLabel.text);
		Assert.NotNull(rows[0].avatar.mainTexture);
		Assert.Equal(3, PVPGhostPreloader.tracksToPlay.Count);
		rows[2].SendMessage("OnClick");
		Assert.DoesNotContain(PVPGhostPreloader.tracksToPlay, t => t.userId == rows[2].addValue);
		// A click on a row toggles its user, held in addValue, out of tracksToPlay and back in.
		rows[2].SendMessage("OnClick");
		Assert.Equal(3, PVPGhostPreloader.tracksToPlay.Count);
		VKSdk.Logout();
		preloader.scrollView.Init(new List<GhostTime> { new GhostTime { userId = "1002", time = 61.5f, finished = true } });
		var unknown = preloader.scrollView.scrollView.GetObjectAt(0).GetComponent<PlayerTopItem>();
		// While signed out, a row still shows the time and keeps the user id but has an empty
		// name.
		Assert.Equal(new[] { "", "1:01.50", "1002" }, new[] { unknown.nameLabel.text, unknown.timeLabel.text, unknown.addValue });
	}

	[Fact]
	public void GhostManagerSpawnsTheGhostsThatReplayTheirPaths() {
		PlaceRaceScene();
		SocialNetworkManager.CurrentSocial.GetFriendsInGame(r => { }, false);
		// The player's own ghost races unnamed once the player has logged out.
		PVPGhostPreloader.tracksToPlay = new List<PVPData> { Ghost("1002", 1, true, 5, 15, 25), Ghost("1001", 1, true, 5, 15) };
		VKSdk.Logout();
		var scene = new GameObject("Ghosts");
		// The object is kept inactive until both prefabs are listed, so the manager spawns its
		// ghosts on activation with the list already filled.
		scene.SetActive(false);
		var manager = scene.AddComponent<PVPGhostManager>();
		var prefab = Prefabs.GhostCar("coupe");
		manager.prefabs.Add(Prefabs.GhostCar("Sedan"));
		manager.prefabs.Add(prefab);
		scene.SetActive(true);
		// The prefabs are destroyed straight after activation, so the spawned ghost must not
		// depend on them.
		Object.Destroy(prefab);
		manager.prefabs.ForEach(Object.Destroy);
		var ghost = Object.FindObjectOfType<GhostTrackPlayer>();
		Assert.Equal(5, ghost.transform.position.x);
		Assert.Equal("Boris Racer", ghost.playerNameText.text);
		Assert.NotNull(ghost.playerAvatar.material.mainTexture);
		Material body = ghost.body.materials[0], glass = ghost.body.materials[1];
		Assert.Equal("vynil_default", body.GetTexture("_VinylTex").name);
		// ColorBlue tints the body blue and the Unknown vynil falls back to vynil_default. The
		// glass material gets red and no vinyl texture.
		Assert.Equal(1, body.color.b);
		Assert.Equal(1, glass.color.r);
		Assert.Null(glass.GetTexture("_VinylTex"));
		Assert.Equal(RaceState.Race, DataModel.RaceManager.CurrentRace.Status);
		// Five frames of 0.1 s cover one gap of 0.5 s, taking the ghost from x 5 to 15. Ten more
		// frames reach the last point at 25, after which the player is disabled.
		Frames(5);
		Assert.Equal(15, ghost.transform.position.x, 2);
		// Spawning the ghosts also leaves a recorder on the player's own car.
		Assert.Same(car, GhostRecorder.activeRecorder.transform);
		Frames(10);
		Assert.Equal(25, ghost.transform.position.x, 2);
		Assert.Equal(90, ghost.transform.eulerAngles.y, 1);
		Assert.False(ghost.enabled);
		// A track frame without rotation still parses, with its position kept as given.
		PVPData loaded = manager.LoadTrack("{\"keys\":1,\"carId\":\"Coupe\",\"frames\":[{\"timeSLL\":0,\"position\":{\"x\":1,\"y\":2,\"z\":3}}]}");
		Assert.Equal(2, loaded.frames[0].position.y);
	}
}
