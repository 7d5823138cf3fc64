/*
 * Holds an achievement or mission definition with its run-time progress and status. UpdateProgress
 * passes the count to a checker chosen by type. When the checker reports the requirement met, the
 * status becomes Done and StatusChangedEvent fires.
 */
using System;
using ObreDor;
using UnityEngine;

[Serializable]
public class UserAction : SerializableClass {
	public string id;

	public UserActionCheckerType type;
	public UserActionCategory category;
	public int requirement;

	[SerializeField] int progress;
	[SerializeField] UserActionStatus status;

	[Header("For google play")] public string achievementKey = String.Empty;
	[Header("Localization key. If empty, uses id")] public string descriptionKey;
	IUserActionChecker actionChecker;

	public IUserActionChecker ActionChecker
	{
		get {
			// The checker is fetched on first use and cached; a type without a checker throws
			// NotImplementedException here.
			if (actionChecker == null)
				actionChecker = UserActionsManager.CheckerForType(type);
			return actionChecker;
		}
	}

	public UserAction Clone()
	{
		// Only the definition fields are copied; progress, status, events and the cached checker
		// start at their defaults.
		return new UserAction() {
			id = id,
			type = type,
			category = category,
			requirement = requirement,
			achievementKey = achievementKey,
			descriptionKey = descriptionKey
		};
	}

	public string Description {
		get {
			// The localized text of descriptionKey, or of id when the key is empty, is formatted
			// with requirement as {0}; "Win {0} races" with a requirement of 5 reads "Win 5
			// races".
			string key = string.IsNullOrEmpty(descriptionKey) ? Localization.Get(id) : Localization.Get(descriptionKey);
			return string.Format(key, requirement);
		}
	}

	public string DescriptionDesc {
		get {
			// Same lookup with "Desc" appended to the key.
			string key = string.IsNullOrEmpty(descriptionKey) ? Localization.Get(id + "Desc") : Localization.Get(descriptionKey + "Desc");
			return string.Format(key, requirement);
		}
	}

	public event Action<UserAction> ProgressChangedEvent;

	public event Action<UserAction> StatusChangedEvent;

	public int Progress {
		get { return progress; }
		set
		{
			progress = value;
			ProgressChangedEvent.CallCallback(this);
		}
	}

	public void Reset()
	{
		ActionChecker.Reset(this);
	}

	public UserActionStatus Status {
		get { return status; }
		private set
		{
			status = value;
			StatusChangedEvent.CallCallback(this);
		}
	}

	/// <summary>
	/// Changes status without raising StatusChangedEvent.
	/// </summary>
	public void UpdateStatusSilent(UserActionStatus status)
	{
		this.status = status;
	}

	public void UpdateProgress(int count) {
		// Only Active actions advance; a Done action ignores further counts.
		if (Status != UserActionStatus.Active)
			return;
		if (ActionChecker.UpdateProgress(this, count))
			Status = UserActionStatus.Done;
	}
}
