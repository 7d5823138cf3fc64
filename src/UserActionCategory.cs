/// <summary>
/// Category of a user action; Distance is the only one.
/// </summary>
public enum UserActionCategory {
	Distance
}
