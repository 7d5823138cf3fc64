/*
 * Answers player lookups from the SDK's logged-in user and from a cache of friends that
 * GetFriendsInGame fills.
 */
using System;
using System.Collections.Generic;
using VK;

namespace ObreDor.Social
{
	public class VKSocialNetwork : SocialNetwork {
		readonly Dictionary<string, SocialPlayer> friends = new Dictionary<string, SocialPlayer>();

		public override bool IsLoggedIn {
			get { return VKSdk.IsLoggedIn; }
		}

		public override SocialPlayer GetOfflineMe {
			// A new SocialPlayer is built on each read.
			get { return IsLoggedIn ? new SocialPlayer(VKSdk.Me.id, VKSdk.Me.name) : null; }
		}

		public override SocialPlayer GetOfflineUser(string id) {
			SocialPlayer me = GetOfflineMe;
			if (me != null && me.Id == id)
				return me;
			return friends.TryGetValue(id, out SocialPlayer friend) ? friend : null;
		}

		public override void GetFriendsInGame(Action<SocialResult<List<SocialPlayer>>> callback, bool reload) {
			VKSdk.GetFriends(users => {
				List<SocialPlayer> result = null;
				if (users != null) {
					result = users.ConvertAll(u => new SocialPlayer(u.id, u.name));
					// Each load adds or replaces friends by id and removes none. A failed load,
					// with null users, leaves the cache unchanged and passes on a null value.
					result.ForEach(p => friends[p.Id] = p);
				}
				callback(new SocialResult<List<SocialPlayer>> { value = result });
			});
		}

		public override void JoinGroup(string id) {
			VKSdk.JoinGroup(id);
		}
	}
}
