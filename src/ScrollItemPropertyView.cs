/*
 * Shows one item property as a caption label and a value label.
 */
using UnityEngine;

public class ScrollItemPropertyView : MonoBehaviour {
	public UILabel captionLabel;
	public UILabel valueLabel;

	public void Init(ItemProperty item) {
		captionLabel.text = item.caption;
		valueLabel.text = item.value;
	}
}
