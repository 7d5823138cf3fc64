// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>A folder of this machine; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>Scene content is not written: loading keeps only DontDestroyOnLoad objects.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null && !o.keep).ToArray())
                Object.Destroy(go);
        }
    }
}
