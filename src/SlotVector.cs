using UnityEngine;

/// <summary>The slot picker; one is open at a time.</summary>
public class SlotVector : MonoBehaviour {
	public static bool _active;
	static SlotVector current;

	void OnEnable() {
		current = this;
		_active = true;
	}

	void OnDisable() {
		_active = false;
	}

	public static void HideCurrent() {
		current.gameObject.SetActive(false);
	}
}
