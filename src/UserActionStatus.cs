/// <summary>
/// State of a user action; RaceMode counts the Done entries as stars.
/// </summary>
public enum UserActionStatus {
	Active,
	Done,
	Bought
}
