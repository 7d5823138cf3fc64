/*
 * At Start, hands this object's UITexture to GamePlayManager as its glass texture, if a manager
 * exists.
 */
using UnityEngine;

public class CrashTexture : MonoBehaviour {

    // Use this for initialization
    void Start() {
        if (GamePlayManager.instance != null) {
            GamePlayManager.instance.glassTexture = GetComponent<UITexture>();
        }
    }
}
