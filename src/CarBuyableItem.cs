using System;

[Serializable]
public class CarBuyableItem : BuyableItem {
	public float CarBonus;
	public float Health;
	public string colorId;
	public string vynilId;

	/// <summary>The id of the item installed in that slot.</summary>
	public string GetIdInSlot(BuyableItemType type) {
		if (type == BuyableItemType.Color)
			return colorId;
		return type == BuyableItemType.Vynil ? vynilId : id;
	}

	/// <summary>Puts the item's slot back to the one installed on the player's car.</summary>
	public void Revert(BuyableItem item) {
		CarBuyableItem installed = DataModel.Inventory.CurrentCar;
		if (item.itemType == BuyableItemType.Color)
			colorId = installed.colorId;
		if (item.itemType == BuyableItemType.Vynil)
			vynilId = installed.vynilId;
	}

	public CarBuyableItem Clone() {
		return (CarBuyableItem)MemberwiseClone();
	}
}
