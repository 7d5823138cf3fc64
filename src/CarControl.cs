/*
 * Holds the car's driving inputs; currentSpeed is its rigidbody's speed.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
	public float steerInput;
	public float motorInput;
	public int gearInput;
	public float handbrakeInput;

	public float currentSpeed {
		get { return rigidbody.velocity.magnitude; }
	}
}
