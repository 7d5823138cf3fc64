/*
 * A price in gold and premium gold. Buy checks the player's balance and deducts the amount from
 * DataModel.PlayerInfo through its setters, which raise MoneyChanged and mark the save.
 * BuyWithWindow also opens a window when the result is a failure.
 */
using System;
using ObreDor;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class Price : SerializableClass, IComparable<Price> {
	[SerializeField]
	private ObscuredInt gold;
	[SerializeField] private ObscuredInt premiumGold;

	public Price() {

	}

	public Price(int gold, int premium) {
		this.gold = gold;
		this.premiumGold = premium;
	}

	public ObscuredInt Gold {
		get { return gold; }
	}

	public string GoldString {
		get { return gold.ToString(); }
	}

	public ObscuredInt PremiumGold {
		get { return premiumGold; }
	}

	public string PremiumString {
		get { return premiumGold.ToString(); }
	}

	public PurchaseResult Buy(bool premium = false) {
		return premium ? this.BuyForPremium() : BuyForGold();
	}

	PurchaseResult BuyForGold() {
		if (!CanBuy()) {
			return PurchaseResult.NotEnoughGold;
		}
		PlayerInfo playerInfo = DataModel.PlayerInfo;
		// Deducting through the Gold setter also runs its balance check and marks the profile
		// changed.
		playerInfo.Gold -= Gold;
		return PurchaseResult.Success;
	}

	PurchaseResult BuyForPremium() {
		if (!CanBuy(true)) {
			return PurchaseResult.NotEnoughPremium;
		}

		PlayerInfo playerInfo = DataModel.PlayerInfo;
		playerInfo.PremiumGold -= premiumGold;
		return PurchaseResult.Success;
	}

	public PurchaseResult BuyWithWindow(bool premium = false) {
		PurchaseResult result = this.Buy(premium);
		// Either shortfall opens the same NotEnoughMoney window.
		if (result == PurchaseResult.NotEnoughGold || result == PurchaseResult.NotEnoughPremium)
			ME.Windows.Show(ME.Windows.WindowType.NotEnoughMoney);

		if (result == PurchaseResult.WrongType)
			ME.Windows.Show(ME.Windows.WindowType.OkWindow);
		return result;
	}

	public bool CanBuy(bool premium = false) {
		PlayerInfo playerInfo = DataModel.PlayerInfo;
		if (premium)
			return premiumGold > 0 && playerInfo.IsEnoughPremium(this.premiumGold);
		// An amount of 0 in the chosen currency makes CanBuy false, so Buy returns NotEnoughGold
		// or NotEnoughPremium for it.
		return gold > 0 && playerInfo.IsEnoughGold(this.gold);
	}

	public bool IsZero(bool premium = false) {
		return premium ? premiumGold == 0 : gold == 0;
	}

	public int CompareTo(Price other) {
		// Orders by gold only; premium is ignored. A price of 300 compared with 500 gives -200.
		return gold - other.gold;
	}
}
