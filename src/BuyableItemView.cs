/// <summary>
/// Wraps a catalogue item for display; subclasses mark its kind.
/// </summary>
public class BuyableItemView {
	public BuyableItem BuyableItem;
}
