// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
        string userName { get; }
    }
}
