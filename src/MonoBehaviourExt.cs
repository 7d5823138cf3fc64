/*
 * A coroutine that calls an action after waiting the given seconds.
 */
using System;
using System.Collections;
using UnityEngine;

public class MonoBehaviourExt : MonoBehaviour {
	public IEnumerator WaitAndCall(float seconds, Action action) {
		yield return new WaitForSeconds(seconds);
		action();
	}
}
