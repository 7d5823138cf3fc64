using System.Collections.Generic;
using UnityEngine;

/// <summary>The garage's item list.</summary>
public class ScrollViewLoader : MonoBehaviour {
	public List<ScrollItemView> items;
	public int centerIndex = -1;

	/// <summary>The item view at the centre, else null.</summary>
	public ScrollItemView CenterScrollItemView() {
		return centerIndex >= 0 && centerIndex < items.Count ? items[centerIndex] : null;
	}

	public void Unload() {
		foreach (ScrollItemView item in items)
			Destroy(item.gameObject);
		items.Clear();
		centerIndex = -1;
	}
}
