using UnityEngine;

public class StatsManager : MonoBehaviour {
	public static StatsManager instance;

	/// <summary>The stat changes of the item previewed.</summary>
	public float addCarBonus;
	public float addHealth;

	void Awake() {
		instance = this;
	}

	public void ClearAddStats() {
		addCarBonus = 0;
		addHealth = 0;
	}
}
