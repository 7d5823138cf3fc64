// Stand-in for the VK social network's SDK (a sign-in service): accounts from vk-accounts.json,
// signed in as the file's own account until Logout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace VK
{
    public static class VKSdk
    {
        static readonly JsonElement accounts = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VK", "vk-accounts.json"))).RootElement;
        static readonly HashSet<string> groups = new HashSet<string>();

        public static bool IsLoggedIn { get; private set; } = true;

        public static void Login()
        {
            IsLoggedIn = true;
        }

        public static void Logout()
        {
            IsLoggedIn = false;
        }

        public static VKUser Me
        {
            get { return IsLoggedIn ? GetUser(accounts.GetProperty("me").GetString()) : null; }
        }

        public static VKUser GetUser(string id)
        {
            return accounts.GetProperty("users").EnumerateArray().Where(u => u.GetProperty("id").GetString() == id)
                .Select(u => new VKUser { id = id, name = u.GetProperty("name").GetString(),
                    friends = u.GetProperty("friends").EnumerateArray().Select(f => f.GetString()).ToList() }).FirstOrDefault();
        }

        /// <summary>Null when not signed in.</summary>
        public static void GetFriends(Action<List<VKUser>> callback)
        {
            callback(IsLoggedIn ? Me.friends.Select(GetUser).ToList() : null);
        }

        public static void JoinGroup(string groupId)
        {
            groups.Add(groupId);
        }

        public static bool IsMember(string groupId)
        {
            return groups.Contains(groupId);
        }

        /// <summary>The avatar is a blank placeholder.</summary>
        public static void LoadAvatar(string userId, Action<Texture> callback)
        {
            callback(new Texture2D(1, 1) { name = "avatar " + userId });
        }
    }
}
