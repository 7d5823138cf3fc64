/*
 * In the main menu, Escape closes the top window immediately, or opens the exit window when no
 * window is open.
 */
using UnityEngine;
using ME;

public class MainMenuBackButton : MonoBehaviour {

    void Update () {

	    if (Input.GetKeyUp(KeyCode.Escape)) {

            
            Window lastWindow = Windows.GetLastWindow();
            if (lastWindow == null) {
                Windows.Show(Windows.WindowType.ExitWindow);
            } else {
                lastWindow.Hide(0);
            }
        }
	}

}
