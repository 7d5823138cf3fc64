/// <summary>
/// Fixed id and name of a user.
/// </summary>
public class UserInformation {
	public readonly string id;
	public readonly string name;

	public UserInformation(string id, string name) {
		this.id = id;
		this.name = name;
	}
}
