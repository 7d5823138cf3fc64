using System;
using System.Collections.Generic;

namespace ObreDor.Social
{
	public abstract class SocialNetwork {
		public abstract bool IsLoggedIn { get; }

		/// <summary>The player, null when not logged in.</summary>
		public abstract SocialPlayer GetOfflineMe { get; }

		/// <summary>The player or a friend loaded before, else null.</summary>
		public abstract SocialPlayer GetOfflineUser(string id);

		public abstract void GetFriendsInGame(Action<SocialResult<List<SocialPlayer>>> callback, bool reload);

		public abstract void JoinGroup(string id);
	}
}
