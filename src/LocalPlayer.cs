/*
 * Exposes the latest awakened local player and its car motor.
 */
using UnityEngine;

public class LocalPlayer : MonoBehaviour {
	public static LocalPlayer instance;

	public PlayerCarMotor motor;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;
	}
}
