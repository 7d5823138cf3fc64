// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }
    }
}
