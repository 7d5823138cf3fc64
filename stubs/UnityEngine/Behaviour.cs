// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (gameObject.activeInHierarchy && awoken)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
