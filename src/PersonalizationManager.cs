/// <summary>
/// Builds a fresh UserInformation from the player's id and name on each read.
/// </summary>
public class PersonalizationManager {
	public UserInformation UserInformation {
		get { return new UserInformation(DataModel.PlayerInfo.UID, DataModel.PlayerInfo.PlayerName); }
	}
}
