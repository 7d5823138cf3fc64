/// <summary>
/// Which garage slot an item fills: car, paint color or vynil.
/// </summary>
public enum BuyableItemType {
	Car,
	Color,
	Vynil
}
