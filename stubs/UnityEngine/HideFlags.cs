// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideAndDontSave = 61
    }
}
