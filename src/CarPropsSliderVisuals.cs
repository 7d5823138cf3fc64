/*
 * Shows the current car's bonus and health on two sliders. It refreshes at Start and on every
 * CarChangedEvent while enabled.
 */
using UnityEngine;

public class CarPropsSliderVisuals : MonoBehaviour {

    public UISlider slider1;
    public UISlider slider3;

    void Start() {
        carChanged(DataModel.Inventory.CurrentCar);
    }

    void OnEnable() {
        DataModel.Inventory.CarChangedEvent += carChanged;
    }

    void OnDisable() {
        if (!DataModel.IsInitialized)
            return;
        DataModel.Inventory.CarChangedEvent -= carChanged;
    }

    public void carChanged(CarBuyableItem car) {
        // A CarBonus of 1.5 gives 0.5; a Health of 100 gives 0.5.
        slider1.value = car.CarBonus - 1;
        slider3.value = car.Health / 200.0f;
    }
}
