/*
 * A paint item; MaterialForScene makes a fresh material named by its id.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorBuyableItem : BuyableItem {
	public Color color;

	public Material MaterialForScene() {
		return new Material { name = id, color = color };
	}
}
