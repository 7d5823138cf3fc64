/// <summary>
/// Outcomes a purchase can report: success, too little of either currency, or a wrong type.
/// </summary>
public enum PurchaseResult {
	Success,
	NotEnoughGold,
	NotEnoughPremium,
	WrongType
}
