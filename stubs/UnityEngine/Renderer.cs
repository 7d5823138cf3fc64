// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        Material[] instances;

        /// <summary>This renderer's own copies of its shared materials, made at first use.</summary>
        public Material[] materials
        {
            get { return instances ?? (instances = sharedMaterials.Select(m => new Material(m)).ToArray()); }
            set { instances = value; }
        }

        public Material material
        {
            get { return materials[0]; }
        }
    }
}
