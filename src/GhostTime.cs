/*
 * Holds one ghost result row read from the ParseObject fields userId, time, seed and finished.
 * player looks the user up through the current social network, and gives null when there is none
 * or it is logged out.
 */
using UnityEngine;
using Parse;

public class GhostTime
{

    public string userId;

    public float time;

    public int seed;

    public bool finished;

    public ObreDor.Social.SocialPlayer player
    {
        get {
            var social = ObreDor.Social.SocialNetworkManager.CurrentSocial;
            if (social == null || !social.IsLoggedIn)
                return null;
            return social.GetOfflineUser(userId);
        }
    }

    public static GhostTime DataFromDictionary(ParseObject obj)
    {
        var result = new GhostTime();
        result.userId = obj.Get<string>("userId");
        result.time = obj.Get<float>("time");
        result.seed = obj.Get<int>("seed");
        result.finished = obj.Get<bool>("finished");
        return result;
    }

}
