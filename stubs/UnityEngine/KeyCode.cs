// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
