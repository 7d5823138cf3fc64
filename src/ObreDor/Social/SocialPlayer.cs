using System;
using UnityEngine;
using VK;

namespace ObreDor.Social
{
	public class SocialPlayer {
		public readonly string Id;
		public readonly string DisplayName;

		public SocialPlayer(string id, string displayName) {
			Id = id;
			DisplayName = displayName;
		}

		public void GetTexture(Action<Texture> callback) {
			VKSdk.LoadAvatar(Id, callback);
		}

		/// <summary>Reports the achievement done when its key is set and the player is signed in.</summary>
		public static void TryToReport(string achievementKey) {
			if (!string.IsNullOrEmpty(achievementKey) && UnityEngine.Social.localUser.authenticated)
				UnityEngine.Social.ReportProgress(achievementKey, 100, null);
		}
	}
}
