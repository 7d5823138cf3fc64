// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>The platform's sign-in and achievements: not signed in until Authenticate.</summary>
    public static class Social
    {
        static UserProfile user;
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>
        /// Unity's Social has no sign-out. This replaces the local user with one that is not yet
        /// authenticated and forgets all reported progress.
        /// </summary>
        internal static void SignOut()
        {
            user = new UserProfile { id = SystemInfo.deviceUniqueIdentifier, userName = "Player" };
            progress.Clear();
        }

        static Social()
        {
            SignOut();
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            callback(userIDs.Select(id => (IUserProfile)new UserProfile { id = id, userName = id }).ToArray());
        }

        public static void ReportProgress(string achievementID, double progressDone, Action<bool> callback)
        {
            if (user.authenticated)
                progress[achievementID] = progressDone;
            callback?.Invoke(user.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
        }
    }
}
