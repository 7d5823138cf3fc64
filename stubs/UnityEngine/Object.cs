// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        public static Object Instantiate(Object original)
        {
            return Engine.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>Keeps the object's root through Application.LoadLevel.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (t.parent != null)
                t = t.parent;
            t.gameObject.keep = true;
        }

        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            // Destruction takes effect at once here, with OnDisable and OnDestroy run inside this
            // call. Unity delays it until after the current frame's Update loop.
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Engine.Activate(go, false);
                go.transform.parent = null;
                go.DestroyTree();
            }
            else if (obj is Component c)
            {
                if (c.gameObject.activeInHierarchy)
                    Engine.Wake(c, false);
                c.gameObject.components.Remove(c);
                Engine.Call(c, "OnDestroy");
                c.destroyed = true;
            }
            else
                obj.destroyed = true;
        }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
