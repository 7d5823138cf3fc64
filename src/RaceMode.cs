public static class RaceMode {
	/// <summary>How many of the race's missions are done.</summary>
	public static int Stars {
		get { return Race.pickRaceMode.userAction.FindAll(a => a.Status == UserActionStatus.Done).Count; }
	}
}
