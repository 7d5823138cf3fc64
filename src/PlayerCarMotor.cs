/*
 * Links the player's car to its control inputs.
 */
using UnityEngine;

public class PlayerCarMotor : MonoBehaviour {
	public CarControl control;
}
