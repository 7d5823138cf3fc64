/*
 * Forwards a click to the camera state switcher's Toggle.
 */
using UnityEngine;

public class CamStateButton : MonoBehaviour {

    public GUI_CameraStateSwitcher switcher;
    
    void OnClick() {

        switcher.Toggle();
    }

}
