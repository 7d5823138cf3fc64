/*
 * SetNumber starts the count, and Update moves the label along with game time until it ends.
 */
using System;
using ObreDor;
using UnityEngine;

/// <summary>Counts its label up to a number, then raises CompleteEvent.</summary>
public class LabelCounter : MonoBehaviour {
	public UILabel label;
	public Action<LabelCounter> CompleteEvent;

	int from, number;
	float duration, elapsed;
	bool counting;

	public void SetNumber(int number, float seconds, int from) {
		this.number = number;
		this.from = from;
		duration = seconds;
		elapsed = 0;
		counting = true;
		label.text = from.ToString();
	}

	void Update() {
		if (!counting)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < duration) {
			// The count is linear: from 0 to 100 over 2 s shows 25 at 0.5 s, and a zero duration
			// jumps straight to the number.
			label.text = ((int)(from + (number - from) * elapsed / duration)).ToString();
			return;
		}
		counting = false;
		label.text = number.ToString();
		CompleteEvent.CallCallback(this);
	}
}
