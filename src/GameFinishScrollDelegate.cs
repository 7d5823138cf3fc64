/*
 * Fills the finish screen's list from the current race when it starts. UpdateView rebuilds the
 * four rows, then scrollView.Init asks back for Count and for one copied prefab row per index.
 */
using System.Collections.Generic;
using ObreDor;
using UnityEngine;

/// <summary>The finish screen's rows: points, gold, then the gold and points bonuses.</summary>
public class GameFinishScrollDelegate : ScrollViewDelegate {
	public DynamicScrollView scrollView;
	public ScrollItemPropertyView prefab;
	readonly List<ItemProperty> rows = new List<ItemProperty>();

	void Start() {
		UpdateView();
	}

	public void UpdateView() {
		Race race = DataModel.RaceManager.CurrentRace;
		rows.Clear();
		// Points are truncated to an int, and bonuses show as percentages, so 0.25 shows as
		// "+25%".
		rows.Add(new ItemProperty(Localization.Get("PointsKey"), ((int)race.PointsWithBonus).ToString()));
		rows.Add(new ItemProperty(Localization.Get("GoldKey"), race.Gold.ToString()));
		rows.Add(new ItemProperty(Localization.Get("ExtraGoldKey"), Race.raceCombos.goldBonus.PlusPercent()));
		rows.Add(new ItemProperty(Localization.Get("ExtraPointsKey"), Race.raceCombos.pointsBonus.PlusPercent()));
		scrollView.Init();
	}

	public override int Count {
		get { return rows.Count; }
	}

	public override GameObject ObjectAtIndex(int index) {
		ScrollItemPropertyView row = (ScrollItemPropertyView)Instantiate(prefab);
		row.Init(rows[index]);
		return row.gameObject;
	}
}
