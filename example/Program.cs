/*
 * Runs the game with no player. A Loading object starts the shared DataModel, then a PVP menu and
 * a ghost race alternate twice, and the player's gold and experience are printed at the end. Each
 * scene step loads the scene, builds the objects that scene would hold, wires their fields by hand
 * and then advances the engine by fixed frames. During a race the host moves the car itself and
 * steps one frame at a time until the race status leaves Race.
 */
using System;
using System.Collections.Generic;
using Constants;
using ObreDor.Ghosts;
using UnityEngine;

/// <summary>
/// The host's part: boots the game through the Loading scene, places each scene's objects as the
/// scene would, runs the frames and drives the car; it prints what the scripts did.
/// </summary>
public static class Program {
	/// <summary>
	/// Seconds per simulated frame. With Speed at 50 units a second the car moves 5 units each
	/// frame, and 10 frames make one second.
	/// </summary>
	const float FrameTime = 0.1f;
	const float Speed = 50;

	public static void Main() {
		Engine.Reset();
		// Adding Loading runs its Awake, which initializes DataModel once; every later scene reads
		// that data.
		new GameObject("Loading").AddComponent<Loading>();
		Console.WriteLine("Booted: game data initialized " + DataModel.IsInitialized);
		Menu();
		Race();
		Menu();
		Race();
		Console.WriteLine("Gold " + DataModel.PlayerInfo.Gold + ", experience " + DataModel.PlayerInfo.Exp);
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++)
			Engine.RunFrame(FrameTime);
	}

	/// <summary>The PVP menu: the preloader lists the ghost results and loads the ghosts.</summary>
	static void Menu() {
		Loading.LoadScene(Scenes.MENU);
		var preloader = new GameObject("PVPGhostPreloader").AddComponent<PVPGhostPreloader>();
		preloader.LoadingTab = new GameObject("LoadingTab");
		preloader.LoginTab = new GameObject("LoginTab");
		preloader.MainViewTab = new GameObject("MainViewTab");
		preloader.StartButton = new GameObject("StartButton");
		preloader.DisabledStartButton = new GameObject("DisabledStartButton");
		// The delegate and the scroll view sit on the preloader's object and point at each other:
		// when the view builds, it asks the delegate for its row count and for each row.
		preloader.scrollView = preloader.gameObject.AddComponent<GhostTimeShowDelegate>();
		preloader.scrollView.scrollView = preloader.gameObject.AddComponent<DynamicScrollView>();
		preloader.scrollView.scrollView.scrollDelegate = preloader.scrollView;
		preloader.scrollView.prefab = Prefabs.GhostResultRow();
		// Under an inactive parent the template row stays dormant, while its copies become the
		// visible rows.
		preloader.scrollView.prefab.transform.parent = Hidden().transform;
		// Three frames let the menu's scripts run before the rows and the start button are read.
		Frames(3);
		Console.WriteLine("PVP menu (" + Application.loadedLevelName + "): " + preloader.scrollView.Count + " results, start button shown " + preloader.StartButton.activeSelf);
		for (int i = 0; i < preloader.scrollView.Count; i++) {
			// Rows are read back by index from the scroll view; each is a copy of the
			// PlayerTopItem template.
			var row = preloader.scrollView.scrollView.GetObjectAt(i).GetComponent<PlayerTopItem>();
			Console.WriteLine("  " + row.placeLabel.text + ". " + row.nameLabel.text + "  " + row.timeLabel.text + (row.meMark.activeSelf ? "  (you)" : ""));
		}
		Console.WriteLine("  ghosts to race: " + PVPGhostPreloader.tracksToPlay.Count);
	}

	/// <summary>Prefabs wait under an inactive object, so only their copies run.</summary>
	static GameObject Hidden() {
		var hidden = new GameObject("Prefabs");
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>A ghost race: the car drives straight ahead until the race finishes.</summary>
	static void Race() {
		Loading.LoadScene(Scenes.RACE_CITY_DAY);
		var manager = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
		manager.finishWindow = new GameObject("FinishWindow");
		manager.finishWindow.SetActive(false);
		var car = new GameObject("Car");
		car.AddComponent<LocalPlayer>().motor = car.AddComponent<PlayerCarMotor>();
		// The same velocity goes to the Rigidbody and is kept locally, because the loop below
		// moves the car by hand.
		Vector3 velocity = car.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, Speed);
		var scene = new GameObject("PVPGhostManager");
		// The manager's object stays inactive until its prefab list is filled, so its Awake and
		// OnEnable run only once both ghost cars are in place.
		scene.SetActive(false);
		var ghosts = scene.AddComponent<PVPGhostManager>();
		GameObject prefabs = Hidden();
		foreach (string carId in new[] { "Sedan", "Coupe" }) {
			ghosts.prefabs.Add(Prefabs.GhostCar(carId));
			ghosts.prefabs[ghosts.prefabs.Count - 1].transform.parent = prefabs.transform;
		}
		scene.SetActive(true);
		var ghost = UnityEngine.Object.FindObjectOfType<GhostTrackPlayer>();
		Console.WriteLine("Race started: " + DataModel.RaceManager.CurrentRace.Status + ", ghosts: " + (ghost == null ? "none" : ghost.playerNameText.text));
		// Steps while the status is Race. GamePlayManager adds the distance moved each frame and
		// sets Finished at the mode's kilometres, so 1 km takes about 200 frames at 5 units each.
		for (int frame = 1; DataModel.RaceManager.CurrentRace.Status == RaceState.Race; frame++) {
			car.transform.position += velocity * FrameTime;
			Frames(1);
			// Every 500 frames, which is 50 seconds at 0.1 s, this prints the ghost, its recorded
			// path and the car side by side.
			if (ghost != null && frame % 500 == 0)
				Console.WriteLine("  at " + frame * FrameTime + " s: ghost " + ghost.transform.position + ", recorded " + Recorded(ghost.data, frame * FrameTime) + ", you " + car.transform.position);
		}
		// Two more frames let the finish handling run before the recorder's data is read.
		Frames(2);
		PVPData run = GhostRecorder.activeRecorder.data;
		Console.WriteLine("Race finished: " + (int)DataModel.RaceManager.CurrentRace.meters + " m in " + run.finishTime.FormatFloatToTime() + ", ghost of " + run.keys + " keys uploaded");
	}

	/// <summary>Where the recorded run was at that time.</summary>
	static Vector3 Recorded(PVPData data, float time) {
		// Each frame's timeSLL is the time since the key before it, so the loop adds them up to
		// find the two keys around time and interpolates between them. Example: with timeSLL 0, 1,
		// 1 and time 1.5, key 1 is passed, the loop stops at key 2 with at = 1 and returns the
		// midpoint of keys 1 and 2. Past the last key, that key's position is returned.
		float at = 0;
		for (int i = 1; i < data.keys; i++) {
			if (at + data.frames[i].timeSLL >= time)
				return Vector3.Lerp(data.frames[i - 1].position, data.frames[i].position, (time - at) / data.frames[i].timeSLL);
			at += data.frames[i].timeSLL;
		}
		return data.frames[data.keys - 1].position;
	}
}
