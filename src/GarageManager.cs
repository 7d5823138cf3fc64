/*
 * Looks up garage items by id in a catalogue loaded once, when Instance is first created.
 */
using System;
using System.Collections.Generic;

public class GarageManager {
	public static readonly GarageManager Instance = new GarageManager();

	readonly List<BuyableItem> items = BuyableItem.LoadAll();

	public bool HasItem(string id) {
		return items.Exists(i => i.id == id);
	}

	/// <summary>Calls back with the item's view; nothing for an unknown id.</summary>
	public void GetItem(string id, Action<BuyableItemView> callback) {
		BuyableItem item = items.Find(i => i.id == id);
		if (item == null)
			return;
		// Colors and vynils get their own view types, and anything else gets the base view.
		BuyableItemView view = item is ColorBuyableItem ? new ColorBuyableItemView() : item is VynilBuyableItem ? new VynilBuyableItemView() : new BuyableItemView();
		view.BuyableItem = item;
		callback(view);
	}
}
