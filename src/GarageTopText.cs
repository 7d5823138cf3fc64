/*
 * Restores the last awakened label's starting text, and does nothing when there is none.
 */
using UnityEngine;

public class GarageTopText : MonoBehaviour {
	static GarageTopText instance;

	public UILabel label;
	string defaultText;

	void Awake() {
		instance = this;
		defaultText = label.text;
	}

	public static void RevertView() {
		if (instance != null)
			instance.label.text = instance.defaultText;
	}
}
