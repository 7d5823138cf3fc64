/*
 * Buyable item that also carries a texture name.
 */
using System;

[Serializable]
public class VynilBuyableItem : BuyableItem {
	public string textureName;
}
