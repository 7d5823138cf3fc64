/*
 * An animation step that runs once per component. On the first StartAnimation it tells
 * LevelManager about the player's experience when the race earned stars outside a star mission. It
 * then waits one unscaled second, or no time otherwise, before raising AnimationFinished from
 * Update.
 */
using System;
using ObreDor;
using UnityEngine;

public class AnimationAddExp : IAnimation {
	private bool started;
	public GameFinishScrollDelegate gameScrollDelegate;
	bool added;

	const float TIMER = 1.0f;
	private float timer = TIMER;

	public override event Action<IAnimation> AnimationFinished;

	public override void StartAnimation() {
		if (added) return;
		if (!Race.pickRaceMode.starMission && RaceMode.Stars > 0) {
			LevelManager.Instance.OnPlayerExpChanged(DataModel.PlayerInfo);
			timer = TIMER;
		} else {
			timer = 0.0f;
		}
		started = true;
		added = true;
	}

	void Update()
	{
		if (!started)
			return;
		timer -= Time.unscaledDeltaTime;
		if (timer <= 0.0f)
		{
			started = false;
			AnimationFinished.CallCallback(this);
			timer = TIMER;
		}
	}
}
