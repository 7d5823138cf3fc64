/*
 * Holds the current car, the catalogue's first item, and announces changes; the event may have no
 * listeners.
 */
using System;
using ObreDor;

public class Inventory {
	CarBuyableItem currentCar = (CarBuyableItem)BuyableItem.LoadAll()[0];

	public event Action<CarBuyableItem> CarChangedEvent;

	public CarBuyableItem CurrentCar {
		get { return currentCar; }
		set {
			currentCar = value;
			CarChangedEvent.CallCallback(value);
		}
	}
}
