/*
 * Tests a quick multiplayer race. NetworkPoint sends the local car's position, rotation, velocity
 * and inputs to the network car, MultiplayListener drops malformed messages, and leaving the room
 * disconnects. It runs under German culture, where the decimal separator is a comma.
 */
using System.Globalization;
using ME;
using MultiplayInterface;
using UnityEngine;
using Xunit;

public class MultiplayerTests : EngineTest {
	[Fact]
	public void NetworkPointExchangesTheCarsThroughTheRoom() {
		CultureInfo culture = CultureInfo.CurrentCulture;
		// A comma as the decimal separator must not break the messages.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// CurrentCulture applies to the whole thread, so finally restores it for later tests even
		// when an assert fails.
		try {
			Exchange();
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	void Exchange() {
		var multiplayer = (GooglePlayMultiplayer)DataModel.Multiplayer;
		Windows.Show(Windows.WindowType.OkWindow);
		multiplayer.CreateQuickGame(MultiplayerType.Race);
		Assert.True(DataModel.isMultiplayerConnected);
		// Creating the game closes the OK window opened before.
		Assert.Equal(0, Windows.GetCountCreated());

		var manager = Place<GamePlayManager>();
		manager.networkCarLod = new GameObject("NetworkCar");
		CarControl other = manager.networkCarLod.AddComponent<CarControl>();
		manager.networkCarLod.AddComponent<Rigidbody>();
		var player = Place<LocalPlayer>();
		player.motor = player.gameObject.AddComponent<PlayerCarMotor>();
		player.motor.control = player.gameObject.AddComponent<CarControl>();
		player.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		var point = Place<NetworkPoint>();
		point.clientSpawnPoint = new GameObject("ClientSpawn").transform;
		point.clientSpawnPoint.position = new Vector3(8, 0, 0);
		Frames(1, 0.05f);
		Assert.Equal(8, player.transform.position.x);
		// One 0.05 s frame moves the player to the client spawn at x 8 and the network car half
		// way, to x 4. The next frame brings it to 8.
		Assert.Equal(4, other.transform.position.x, 3);
		Assert.Equal(5, other.rigidbody.velocity.z, 3);
		Frames(1, 0.05f);
		Assert.Equal(8, other.transform.position.x, 3);
		Assert.Equal(90, other.transform.eulerAngles.y, 1);
		player.transform.position = new Vector3(20, 0, 0);
		Frames(4, 0.05f);
		Assert.Equal(20, other.transform.position.x, 3);

		point.sendInputSteer(0.5f);
		point.sendInputGas(0.75f, 3);
		point.sendInputBrakes(1);
		// The send calls set the network car's inputs directly, and the gas call also carries gear
		// 3.
		Assert.Equal(new[] { 0.5f, 0.75f, 3, 1 }, new[] { other.steerInput, other.motorInput, other.gearInput, other.handbrakeInput });
		var listener = new MultiplayListener();
		listener.OnRealTimeMessageReceived(false, "p_2", "InputSteer".GetBytes());
		listener.OnRealTimeMessageReceived(false, "p_2", "Unknown|1".GetBytes());
		listener.OnRealTimeMessageReceived(false, "p_2", "sendInputSteer|0.25".GetBytes());
		// None of the three messages changes the steering, which stays at the 0.5 sent above.
		Assert.Equal(0.5f, other.steerInput);
		multiplayer.LeaveRoom();
		Assert.False(DataModel.isMultiplayerConnected);
		Frames(2, 0.1f);
	}
}
