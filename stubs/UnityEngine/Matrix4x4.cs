// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        N.Matrix4x4 m;

        public static Matrix4x4 identity
        {
            get { return new Matrix4x4 { m = N.Matrix4x4.Identity }; }
        }

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            return new Matrix4x4 {
                m = N.Matrix4x4.CreateScale(scale.x, scale.y, scale.z) * N.Matrix4x4.CreateFromQuaternion(rotation.To())
                    * N.Matrix4x4.CreateTranslation(position.x, position.y, position.z)
            };
        }

        public Matrix4x4 inverse
        {
            get
            {
                N.Matrix4x4.Invert(m, out N.Matrix4x4 result);
                return new Matrix4x4 { m = result };
            }
        }

        /// <summary>Unity's matrices act on column vectors: the transpose of System.Numerics'.</summary>
        public float this[int row, int column]
        {
            get { return m[column, row]; }
        }
    }
}
