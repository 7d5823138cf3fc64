public static class SaveUserData {
	/// <summary>Sends the device's push token to the game server.</summary>
	public static void SendToServer(UnityUserData data) {
		GameServer.GameServer.SavePushToken(data.uid, data.pushToken);
	}
}
