// Stand-in for the studio's game server, in memory: the last profile, each level's high scores
// and each device's push token.
using System.Collections.Generic;

namespace GameServer
{
    public static class GameServer
    {
        public static string ProfileName { get; private set; }
        public static string ProfileCountry { get; private set; }
        public static int ProfileLevel { get; private set; }
        public static int ProfilesReceived { get; private set; }
        static readonly Dictionary<string, Dictionary<string, int>> highScores = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, string> pushTokens = new Dictionary<string, string>();

        public static void SendProfile(string name, string country, int level)
        {
            ProfileName = name;
            ProfileCountry = country;
            ProfileLevel = level;
            ProfilesReceived++;
        }

        public static void PushHighscore(string level, int score, string userId)
        {
            if (!highScores.ContainsKey(level))
                highScores[level] = new Dictionary<string, int>();
            highScores[level][userId] = score;
        }

        public static int GetHighscore(string level, string userId)
        {
            return highScores.TryGetValue(level, out var scores) && scores.TryGetValue(userId, out int score) ? score : 0;
        }

        public static void SavePushToken(string deviceId, string token)
        {
            pushTokens[deviceId] = token;
        }

        public static string GetPushToken(string deviceId)
        {
            return pushTokens.TryGetValue(deviceId, out string token) ? token : null;
        }
    }
}
