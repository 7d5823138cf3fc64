/*
 * Handles the garage back button. It first closes the active slot vector if one is open. It then
 * acts on the first step that applies: close the top window, leave the item preview and revert the
 * car, or load the menu scene.
 */
using UnityEngine;
using ME;

public class ButtonHide : MonoBehaviour {

    public TestShow testShow;
    public ScrollViewLoader scrollView;
    public GameObject policeLines;

    void OnClick()
    {
        if(SlotVector._active)
            SlotVector.HideCurrent();

        // Each step returns true once it has handled the click, which stops the later and broader
        // steps from running.
        if (HideWindow())
            return;
        if (RevertCar())
            return;
        GoToScene();
    }

    private bool HideWindow() {
        if (Windows.GetCountCreated() > 0) {
            Window window = Windows.GetLastWindow();
            window.Hide();
            return true;
        }
        return false;
    }

    private bool RevertCar() {
        if (testShow.isShowing) {
            testShow.Hide();
            GarageTopText.RevertView();
            ScrollItemView centerView = scrollView.CenterScrollItemView();
            // Once the preview is hidden, the click counts as handled even when no centred item
            // can be reverted.
            if (centerView == null || centerView.item == null)
                return true;
            BuyableItem buyableItem = centerView.item.BuyableItem;
            // A previewed car rolls back the whole car choice; any other item is reverted only on
            // the current car.
            if (buyableItem.itemType == BuyableItemType.Car) {
                GarageCarController.Instance.RevertBack();
            }
            else {
                GarageCarController.Instance.currentCar.Revert(buyableItem);
            }
            StatsManager.instance.ClearAddStats();
            scrollView.Unload();
            AssetsLoader.Unload();
            policeLines.SetActive(false);
            return true;
        }
        return false;
    }

    private void GoToScene()
    {
        Loading.LoadScene(Constants.Scenes.MENU);
    }
}
