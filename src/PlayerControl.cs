/*
 * An empty component marking the player's control.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
}
