/// <summary>
/// Kinds of booster: one for scores and one for money.
/// </summary>
public enum BoosterType {
	Scores,
	Money
}
