/// <summary>
/// An immutable caption and value pair for one display row.
/// </summary>
public class ItemProperty {
	public readonly string caption;
	public readonly string value;

	public ItemProperty(string caption, string value) {
		this.caption = caption;
		this.value = value;
	}
}
