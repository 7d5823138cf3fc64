// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.keysUp.Contains(key);
        }
    }
}
