// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>A profile of the platform stand-in; the local one is signed in by Authenticate.</summary>
    class UserProfile : ILocalUser
    {
        public string id { get; set; }
        public string userName { get; set; }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }
    }
}
