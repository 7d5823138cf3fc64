// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: runs frames, presses keys and starts a clean engine.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MainThreadContext context = new MainThreadContext();
        internal static int frameCount;

        /// <summary>Destroys every object and starts again as a newly started engine.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Object.Destroy(go);
            coroutines.Clear();
            keysUp.Clear();
            pressed.Clear();
            Time.timeScale = 1;
            Application.loadedLevelName = "";
            Social.SignOut();
            Advertisements.Advertisement.Reset();
            context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(context);
        }

        /// <summary>The key is released (GetKeyUp) in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void RunFrame(float deltaTime)
        {
            SynchronizationContext.SetSynchronizationContext(context);
            frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            keysUp.UnionWith(pressed);
            pressed.Clear();
            foreach (Behaviour b in Running())
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (Behaviour b in Running())
                if (b.started)
                    Call(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.frame == frameCount || !coroutines.Contains(c))
                    continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else if ((c.wait -= Time.deltaTime) <= 0)
                    Step(c);
            }
            context.Pump();
            keysUp.Clear();
        }

        static IEnumerable<Behaviour> Running()
        {
            return objects.ToArray().SelectMany(go => go.components.OfType<Behaviour>().ToArray())
                .Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
        }

        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
                coroutines.Remove(c);
            else
                c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }

        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name);
            try
            {
                m?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                // Exceptions from message methods escape with their original stack, so they stop
                // the rest of the frame or activation. Unity instead logs such an exception and
                // goes on to the next script.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static Component Add(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            c.name = go.name;
            // Every null List<> field gets an empty list here, whether it is serialized or not.
            // Unity fills in only the lists it serializes.
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
            go.components.Add(c);
            return c;
        }

        /// <summary>Awake and OnEnable, or OnDisable, for the object and its children.</summary>
        internal static void Activate(GameObject go, bool active)
        {
            if (!go.activeSelf)
                return;
            foreach (Component c in go.components.ToArray())
                Wake(c, active);
            foreach (Transform child in go.transform.children.ToArray())
                Activate(child.gameObject, active);
        }

        internal static void Wake(Component c, bool active)
        {
            if (active && !c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled)
                Call(c, active ? "OnEnable" : "OnDisable");
            if (!active)
                coroutines.RemoveAll(r => r.owner == c);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        {
                            object value = f.GetValue(from);
                            // Every field is copied here, private and unserialized ones included,
                            // while Unity's Instantiate copies only serialized fields. As in
                            // Unity, references to objects inside the cloned tree point to their
                            // copies.
                            f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object inside) ? inside : value);
                        }
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            if (copy.activeInHierarchy)
                Activate(copy, true);
            return map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActiveSilent(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = Add(copy, c.GetType());
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.SetParentSilent(copy.transform);
            return copy;
        }
    }
}
