/*
 * Shows or hides its game object by setting it active or inactive.
 */
using UnityEngine;

public class Showable : MonoBehaviour {
	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
