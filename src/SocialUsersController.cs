/*
 * Collects user ids from each record's "profile" dictionary, under its "key" entry. It asks
 * Unity's Social API to load those users and keeps the returned profiles, replacing any earlier
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialUsersController
{
	private List<IUserProfile> userProfiles = new List<IUserProfile>();

	public void LoadUsers(IEnumerable<object> data) {
		List<string> ids = new List<string>();
		foreach (object datum in data) {
			string id = GetId(datum as Dictionary<string, object>);
			// A profile without a "key" entry yields null and is left out.
			if (!string.IsNullOrEmpty(id))
				ids.Add(id);
		}
		Social.LoadUsers(ids.ToArray(), OnUsersLoaded);
	}

	void OnUsersLoaded(IEnumerable<IUserProfile> profiles) {
		userProfiles = profiles.ToList();
		Debug.Log(userProfiles.Count);
	}

	string GetId(Dictionary<string, object> data) {
		Dictionary<string, object> profileData = data["profile"] as Dictionary<string, object>;
		return profileData.ContainsKey("key") ? profileData["key"].ToString() : null;
	}
}
