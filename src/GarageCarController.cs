using UnityEngine;

public class GarageCarController : MonoBehaviour {
	public static GarageCarController Instance { get; private set; }

	/// <summary>The car the garage shows, with the items tried on.</summary>
	public CarBuyableItem currentCar;

	void Awake() {
		Instance = this;
		RevertBack();
	}

	void OnDestroy() {
		Instance = null;
	}

	public void RevertBack() {
		currentCar = DataModel.Inventory.CurrentCar.Clone();
	}
}
