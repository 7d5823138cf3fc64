/*
 * A leaderboard entry, saved as a dictionary through SerializationExt.SimpleSerialize.
 */
using System.Collections.Generic;

namespace ObreDor.Social
{
	public class LeaderboardUser {
		public string id;
		public string name;
		public int score;

		public Dictionary<string, object> Save() {
			return SerializationExt.SimpleSerialize(this);
		}
	}
}
