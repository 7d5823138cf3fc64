/*
 * Builds the garage catalogue from GarageItems.json beside the app. It turns the cars, colors and
 * vynils lists into their item subclasses, in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiniJSON;

[Serializable]
public class BuyableItem : SerializableClass {
	public string id;
	public BuyableItemType itemType;

	/// <summary>The garage items of GarageItems.json, cars first.</summary>
	public static List<BuyableItem> LoadAll() {
		// The file is read and parsed again on every call, and a missing list key throws.
		var data = (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GarageItems.json")));
		var items = new List<BuyableItem>();
		Add<CarBuyableItem>(items, data["cars"], BuyableItemType.Car);
		Add<ColorBuyableItem>(items, data["colors"], BuyableItemType.Color);
		Add<VynilBuyableItem>(items, data["vynils"], BuyableItemType.Vynil);
		return items;
	}

	static void Add<T>(List<BuyableItem> items, object list, BuyableItemType type) where T : BuyableItem, new() {
		foreach (object entry in (List<object>)list) {
			// The item type comes from the list the entry sits in.
			var item = new T { itemType = type };
			item.Load((Dictionary<string, object>)entry);
			items.Add(item);
		}
	}
}
