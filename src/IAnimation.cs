/*
 * Base for animations that start on a call and report their end through an event.
 */
using System;
using UnityEngine;

public abstract class IAnimation : MonoBehaviour {
	public abstract event Action<IAnimation> AnimationFinished;

	public abstract void StartAnimation();
}
