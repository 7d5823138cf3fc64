/*
 * Tests the garage's back button, where each click undoes one step of what is on screen. Also
 * tests the car-property sliders, which follow the current car only while enabled.
 */
using System.Collections.Generic;
using ME;
using UnityEngine;
using Xunit;

public class GarageTests : EngineTest {
	[Fact]
	public void ButtonHideUndoesOneStepAClick() {
		var hide = Place<ButtonHide>();
		hide.testShow = Place<TestShow>();
		hide.scrollView = Place<ScrollViewLoader>();
		hide.policeLines = new GameObject("PoliceLines");
		var garage = Place<GarageCarController>();
		Place<StatsManager>().addHealth = 10;
		var picker = Place<SlotVector>();
		var color = new ColorBuyableItemView { BuyableItem = new BuyableItem { id = "ColorBlue", itemType = BuyableItemType.Color } };
		var item = Place<ScrollItemView>();
		item.item = color;
		hide.scrollView.items.Add(item);
		hide.scrollView.centerIndex = 0;
		garage.currentCar.colorId = "ColorBlue";
		garage.currentCar.vynilId = "VynilFlames";
		hide.testShow.isShowing = true;
		Texture2D asset = null;
		AssetsLoader.LoadObj<Texture2D>("vynils", "vynil_flames", t => asset = t);
		Windows.Show(Windows.WindowType.OkWindow);

		// First click, with the color picker and an OK window open: both are expected to close
		// while the preview stays shown.
		hide.SendMessage("OnClick");
		Assert.False(picker.gameObject.activeSelf || SlotVector._active);
		Assert.Equal(0, Windows.GetCountCreated());
		Assert.True(hide.testShow.isShowing);
		// The second click ends the preview. The previewed ColorBlue falls back to ColorRed, the
		// vynil stays and the added health is cleared. Both the scroll item and the vynil texture
		// variable then read as null.
		hide.SendMessage("OnClick");
		Assert.False(hide.testShow.isShowing || hide.policeLines.activeSelf);
		Assert.Equal("ColorRed", garage.currentCar.colorId);
		Assert.Equal("VynilFlames", garage.currentCar.vynilId);
		Assert.Equal(0, StatsManager.instance.addHealth);
		Assert.True(item == null && asset == null);

		garage.currentCar = new CarBuyableItem { id = "Coupe" };
		item = Place<ScrollItemView>();
		item.item = new BuyableItemView { BuyableItem = garage.currentCar };
		hide.scrollView.items.Add(item);
		hide.scrollView.centerIndex = 0;
		hide.testShow.isShowing = true;
		// With a car previewed instead, the click puts the car back from Coupe to Sedan.
		hide.SendMessage("OnClick");
		Assert.Equal("Sedan", garage.currentCar.id);

		hide.testShow.isShowing = true;
		hide.SendMessage("OnClick");
		Assert.False(hide.testShow.isShowing);
		Assert.Equal("", Application.loadedLevelName);
		// With nothing left to close, the click leaves the garage for the StartMenu scene.
		hide.SendMessage("OnClick");
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CarSlidersShowTheCurrentCarWhileEnabled() {
		var sliders = Place<CarPropsSliderVisuals>();
		sliders.slider1 = Place<UISlider>();
		sliders.slider3 = Place<UISlider>();
		Frames(1);
		Assert.Equal(0.5f, sliders.slider1.value, 3);
		Assert.Equal(0.75f, sliders.slider3.value, 3);
		DataModel.Inventory.CurrentCar = new CarBuyableItem { CarBonus = 1.8f, Health = 120 };
		// Setting CurrentCar updates the slider at once, without a frame.
		Assert.Equal(0.6f, sliders.slider3.value, 3);
		sliders.enabled = false;
		DataModel.Inventory.CurrentCar = new CarBuyableItem { CarBonus = 2, Health = 200 };
		// Once disabled, the sliders ignore car changes and keep 0.6.
		Assert.Equal(0.6f, sliders.slider3.value, 3);
	}
}
