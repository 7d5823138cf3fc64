/// <summary>
/// Adds counts within a race; Reset zeroes progress, which happens whenever the race changes.
/// </summary>
public class UserActionCheckerSumOneRace : IUserActionChecker {
	public bool UpdateProgress(UserAction action, int count) {
		action.Progress += count;
		return action.Progress >= action.requirement;
	}

	public void Reset(UserAction action) {
		action.Progress = 0;
	}
}
