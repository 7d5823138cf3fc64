/*
 * Gathers Facebook sharing settings: the local path of the cached user avatar, plus the share
 * link, the default image and the keys for caption and description texts.
 */
using System.IO;
using UnityEngine;

namespace Constants
{
    public static class FBConstants
    {
        private const string FILE_NAME = "user.png";

        public static string UserAvatar
        {
            // Rebuilt on each read, under the app's writable per-user data folder.
            get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
        }

        public const string LINK = "https://share.example/game";
        public const string LINK_CAPTION_KEY = "LinkCaptionKey";
        public const string LINK_NAME_KEY = "LinkNameKey";
        public const string SHARE_CAPTION_KEY = "ShareCaptionKey";
        public const string SHARE_DESCRIPTION_KEY = "ShareDescriptionKey";
        public const string IMAGE_DEFAULT =
            "https://images.example/share.png";
    }
}
