// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }
}
