/// <summary>
/// View type for VynilBuyableItem; it adds nothing to BuyableItemView.
/// </summary>
public class VynilBuyableItemView : BuyableItemView {
}
