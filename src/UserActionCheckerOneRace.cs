/// <summary>
/// Treats a count as a single-race value: it replaces progress and is done once it reaches
/// requirement; Reset sets progress back to zero.
/// </summary>
public class UserActionCheckerOneRace : IUserActionChecker {
	public bool UpdateProgress(UserAction action, int count) {
		action.Progress = count;
		return action.Progress >= action.requirement;
	}

	public void Reset(UserAction action) {
		action.Progress = 0;
	}
}
