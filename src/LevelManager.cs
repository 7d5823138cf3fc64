public class LevelManager {
	public static readonly LevelManager Instance = new LevelManager();

	const int ExpPerLevel = 1000;

	/// <summary>Adds the race's experience, a level for every 1000 reached.</summary>
	public void OnPlayerExpChanged(PlayerInfo player) {
		player.AddExp(DataModel.RaceNumbers.Get(DataModel.RaceManager.CurrentRace).exp);
		while (player.Exp >= player.Level * ExpPerLevel)
			player.Level++;
	}
}
