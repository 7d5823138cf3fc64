/*
 * Exposes the latest awakened instance's body material until that instance is destroyed.
 */
using UnityEngine;

public class CarResources : MonoBehaviour {
	public static CarResources instance;

	public Material bodyMaterial;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;
	}
}
