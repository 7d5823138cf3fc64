/// <summary>
/// Adds each count to progress and never clears it, so totals carry across races until requirement
/// is reached.
/// </summary>
public class UserActionCheckerSum : IUserActionChecker
{
	public bool UpdateProgress(UserAction action, int count)
	{
		action.Progress += count;
		return action.Progress >= action.requirement;
	}

	public void Reset(UserAction action)
	{
	}
}
