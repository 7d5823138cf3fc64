// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine.SocialPlatforms
{
    class Achievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }
    }
}
