/*
 * Holds the game's shared state in static fields, filled by Init.
 */
using MultiplayInterface;

public static class DataModel {
	public static PlayerInfo PlayerInfo;
	public static RaceManager RaceManager;
	public static Inventory Inventory;
	public static RaceNumbers RaceNumbers;
	public static PersonalizationManager PersonalizationManager;
	public static IMultiplayer Multiplayer;
	public static bool isMultiplayerConnected;

	public static bool IsInitialized { get; private set; }

	/// <summary>
	/// Loads the saved player first and sets IsInitialized last, so a constructor that throws
	/// leaves the flag false and Loading tries again on its next Awake.
	/// </summary>
	public static void Init() {
		PlayerInfo = SaveableClass.LoadSaved<PlayerInfo>();
		RaceManager = new RaceManager();
		Inventory = new Inventory();
		RaceNumbers = new RaceNumbers();
		PersonalizationManager = new PersonalizationManager();
		Multiplayer = new GooglePlayMultiplayer(new MultiplayListener());
		IsInitialized = true;
	}
}
