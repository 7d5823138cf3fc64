/// <summary>
/// Fixed pair of a user id and a push token, as sent to the game server.
/// </summary>
public class UnityUserData {
	public readonly string uid;
	public readonly string pushToken;

	public UnityUserData(string uid, string pushToken) {
		this.uid = uid;
		this.pushToken = pushToken;
	}
}
