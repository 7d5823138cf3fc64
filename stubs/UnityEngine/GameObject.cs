// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Engine.Add(this, typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!value && parentActive)
                Engine.Activate(this, false);
            active = value;
            if (value && parentActive)
                Engine.Activate(this, true);
        }

        internal void SetActiveSilent(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Engine.Add(this, typeof(T));
            if (activeInHierarchy)
                Engine.Wake(c, true);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object's and its active children's components of type T.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf)
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>Calls the method, whatever its access, on every component of an active object.</summary>
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy)
                return;
            // A message that no component handles does nothing here, while Unity's SendMessage by
            // default logs an error.
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray())
            {
                // OnDestroy runs even for components that were never awoken, unlike Unity, which
                // calls it only on objects that were once active.
                Engine.Call(c, "OnDestroy");
                c.destroyed = true;
            }
            Engine.objects.Remove(this);
            destroyed = true;
        }
    }
}
