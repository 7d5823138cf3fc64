using UnityEngine;

/// <summary>The preview of an item on the garage's car.</summary>
public class TestShow : MonoBehaviour {
	public bool isShowing;

	public void Hide() {
		isShowing = false;
	}
}
