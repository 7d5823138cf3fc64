/// <summary>
/// Lifecycle of a race; the status is set to Race at the start and after a revive.
/// </summary>
public enum RaceState {
	NotStarted,
	Race,
	Paused,
	Killed,
	Aborted,
	Finished
}
