/*
 * On Escape, closes the top window immediately, or, when no window is open, sends OnClick to the
 * back button object as if it were pressed.
 */
using UnityEngine;
using ME;

public class CarShopBackButton : MonoBehaviour {
    [SerializeField]
    private GameObject backButton;

    void Update() {

        if (Input.GetKeyUp(KeyCode.Escape)) {

            Window window = ME.Windows.GetLastWindow();
            if (window != null) {
                window.Hide(0);
            } else {
                backButton.SendMessage("OnClick");
            }
        }
    }



}
