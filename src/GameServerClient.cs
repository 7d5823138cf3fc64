/// <summary>The studio's game server.</summary>
public static class GameServerClient {
	/// <summary>
	/// Needs DataModel.Init to have run, since it reads the saved player.
	/// </summary>
	public static void SendProfile() {
		PlayerInfo player = DataModel.PlayerInfo;
		GameServer.GameServer.SendProfile(player.PlayerName, player.Country, player.Level);
	}

	/// <summary>
	/// Only the user's id reaches the server.
	/// </summary>
	public static void PushHighscore(string level, int score, UserInformation user) {
		GameServer.GameServer.PushHighscore(level, score, user.id);
	}
}
