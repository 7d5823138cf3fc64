// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4>();
        /// <summary>
        /// Here mainTexture is a plain field, kept apart from the textures set by name. In Unity it
        /// reads and writes the shader's main texture property.
        /// </summary>
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
            matrices = new Dictionary<string, Matrix4x4>(source.matrices);
        }

        public void SetTexture(string propertyName, Texture value)
        {
            textures[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            return textures.TryGetValue(propertyName, out Texture t) ? t : null;
        }

        public void SetMatrix(string propertyName, Matrix4x4 value)
        {
            matrices[propertyName] = value;
        }

        public Matrix4x4 GetMatrix(string propertyName)
        {
            return matrices.TryGetValue(propertyName, out Matrix4x4 m) ? m : Matrix4x4.identity;
        }
    }
}
