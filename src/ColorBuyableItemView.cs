/// <summary>
/// Marks a view as showing a paint color item.
/// </summary>
public class ColorBuyableItemView : BuyableItemView {
}
